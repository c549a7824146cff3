/*
 * Runs a multi-tab web form that registers an alarm account: site details, a responsible party, up
 * to two contacts, four alarm companies and a license type. Page_Load needs a connection string in
 * session or it redirects home. It builds the data access object on every request and, on first
 * load only, fills the four company lists and the license-type list. Company choices are copied as
 * bare numbers into matching text boxes, and license choices update the fee and the first-name
 * field. Next and Previous walk the tabs and show Submit only on the last tab; Submit writes the
 * records under a new alarm number and redirects to a preview page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls; 

public partial class users_UpdateUser : System.Web.UI.Page
{
    /// <summary>
    /// Data access object, rebuilt in each Page_Load because page instances do not live across
    /// requests; every handler below depends on it being set first.
    /// </summary>
    myDataAccess data;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or empty connection string sends the user to Default.aspx;
        // Response.Redirect(url) ends the response, so the constructor below runs only with a
        // non-empty string.
        if ((Session["connectionString"] == null) || (Session["connectionString"].ToString().Equals("")))
        {
            Response.Redirect("../Default.aspx");
        } // if ((Session["connectionString"] == null) ...
        data = new myDataAccess(Session["connectionString"].ToString());

        // Lists are filled only on the first request, so postbacks do not append a second copy of
        // every item.
        if (!IsPostBack)
        {
            // Get list of alarm companies
            using (System.Data.OleDb.OleDbDataReader objDR = data.myDataReader("SELECT CompanyName + ' - (' + AlarmNo + ')' As tName FROM ALARM_COMPANIES ORDER By CompanyName"))
            {
                // The "N/A None - (-1)" entry comes first so that index 0 means no company;
                // getCBValue turns its "(-1)" into "-1", the same value it returns for unparsable
                // text.
                cbMonitoredBy.Items.Add("N/A None - (-1)");
                cbSoldBy.Items.Add("N/A None - (-1)");
                cbServicedBy.Items.Add("N/A None - (-1)");
                cbInstalledBy.Items.Add("N/A None - (-1)");
                // Each row, formatted as "CompanyName - (AlarmNo)", is added to all four lists, so
                // the lists stay identical and in the same order.
                while (objDR.Read())
                {
                    cbMonitoredBy.Items.Add(objDR["tName"].ToString());
                    cbSoldBy.Items.Add(objDR["tName"].ToString());
                    cbServicedBy.Items.Add(objDR["tName"].ToString());
                    cbInstalledBy.Items.Add(objDR["tName"].ToString());
                } // while (objDR.Read())
            } // using (System.Data.OleDbDataReader...
            cbMonitoredBy.SelectedIndex = 0;
            cbSoldBy.SelectedIndex = 0;
            cbServicedBy.SelectedIndex = 0;
            cbInstalledBy.SelectedIndex = 0;

            // Get license fees
            using (System.Data.OleDb.OleDbDataReader objDR = data.myDataReader("SELECT LicenseType FROM LU2_LICENSE_FEE ORDER By LicenseType"))
            {
                while (objDR.Read())
                {
                    cbLocation.Items.Add(objDR["LicenseType"].ToString());
                } // while (objDR.Read())
            } // using (System.Data.OleDbDataReader objDR = data.myDataReader("SELECT LicenseType . . .

            // Starts on the first license type and sets the first-name field for it; the fee label
            // is filled only when the selection changes.
            cbLocation.SelectedIndex = 0;
            FixFirstName(cbLocation.Text);
            lblAlarmNo.Text = "";
            // The first tab has nothing before it, so only Next is shown.
            TabContainer1.TabIndex = 0;
            TabContainer1.ActiveTabIndex = 0;
            btnSubmit.Visible = false;
            btnNext.Visible = true;
            btnPrevious.Visible = false;
            cbLocation.Focus();
        } // if (!IsPostBack)
    } // protected void Page_Load(object sender, EventArgs e)

    /// <summary>
    /// Builds list text in the same "Name - (No)" form Page_Load uses, e.g. name "Name" and number
    /// "12" give "Name - (12)". An empty lookup result yields the N/A entry. Quotes are doubled to
    /// fit the SQL literal, and null is treated as empty.
    /// </summary>
    protected string getACInList(string alarmNo)
    {
        string retVal = "N/A None - (-1)";
        string tName = data.getOneField("SELECT CompanyName FROM ALARM_COMPANIES WHERE AlarmNo = '" + (alarmNo ?? "").Replace("'", "''") + "'", false);
        if (!tName.Equals(""))
        {
            retVal = tName + " - (" + alarmNo + ")";
        } // if (!tName.Equals(""))

        return retVal;
    } // protected string getACInList(string alarmNo)

    protected void cbLocation_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!cbLocation.Text.Equals(""))
        {
            string tLicType = cbLocation.Text;
            // The fee string is converted to double and shown in the current culture's currency
            // format, e.g. "25" becomes "$25.00" under en-US.
            lblFee.Text = Convert.ToDouble(data.getOneField("SELECT Fee FROM LU2_LICENSE_FEE WHERE LicenseType = '" + tLicType.Replace("'", "''") + "'", true)).ToString("C");
            FixFirstName(tLicType);
        } // if (!cbLocation.Text.Equals(""))
    } // protected void cbLocation_SelectedIndexChanged(object sender, EventArgs e)

    /// <summary>
    /// Any NeedFirstName value other than exactly "0", including an empty result, shows the
    /// first-name box and narrows the last name to 300. A "0" hides the box and widens the last
    /// name to 500.
    /// </summary>
    protected void FixFirstName(string s)
    {
        string tNeedFirstName = data.getOneField("SELECT NeedFirstName FROM LU2_LICENSE_FEE WHERE LicenseType = '" + (s ?? "").Replace("'", "''") + "'", true);
        if (!(tNeedFirstName.Equals("0")))
        {
            txtFirstName.Visible = true;
            txtLastName.Width = 300;
        } // if (!(tNeedFirstName.Equals("0")))

        else
        {
            // Clearing matters because btnSubmit reads txtFirstName.Text whether or not the box is
            // visible.
            txtFirstName.Text = "";
            txtFirstName.Visible = false;
            txtLastName.Width = 500;
        } // else in if (!(tNeedFirstName.Equals("0")))
    } // protected void FixFirstName(string s)

    /// <summary>
    /// Copies site fields into the responsible-party fields; responsible-party phones 3 and 4 have
    /// no site counterpart and keep their current text.
    /// </summary>
    protected void btnCopySite_Click(object sender, EventArgs e)
    {
        txtRPLastName.Text = txtLastName.Text;
        txtRPFirstName.Text = txtFirstName.Text;
        txtRPStrNum.Text = txtStrNum.Text;
        txtRPStreet.Text = txtStreet.Text;
        txtRPSuite.Text = txtSuite.Text;
        txtRPCity.Text = txtCity.Text;
        txtRPState.Text = txtState.Text;
        txtRPZip.Text = txtZip.Text;
        txtRPPhone1.Text = c1txtPhone1.Text;
        txtRPPhone2.Text = c1txtPhone2.Text;
        txtRPEmail.Text = txtEmail.Text;
    } // protected void btnCopySite_Click(object sender, EventArgs e)

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Setup Alarm companies
        string tMonitoredBy = txtMonitoredBy.Text;
        // Company numbers come from the text boxes the SelectedIndexChanged handlers fill, not
        // from the drop-downs themselves.
        string tSoldBy = txtSoldBy.Text;
        string tServicedBy = txtServicedBy.Text;
        string tInstalledBy = txtInstalledBy.Text;

        // An empty number means none was issued; then no records are written, but the redirect
        // below still runs.
        string tAlarmNo = data.getNextARACNum(myDataAccess.NumChoices.Next, "<Default>");
        if (!tAlarmNo.Equals(""))
        {
            Session["AlarmNo"] = tAlarmNo;
            Session["LicType"] = "AR";

            // Add Account
            data.addLicenseRecordFull("<Default>", tAlarmNo, txtLastName.Text, txtFirstName.Text, "", txtStrNum.Text, "", txtStreet.Text, "", "", txtSuite.Text, txtCity.Text, txtState.Text, txtZip.Text, c1txtPhone1.Text, c1txtPhone2.Text, "Web-Updated", cbLocation.Text, tMonitoredBy, tSoldBy, tServicedBy, tInstalledBy, txtEmail.Text, DateTime.Today.ToShortDateString(), "", DateTime.Today.ToShortDateString(), "", txtComments.Text, "", "", "", "", "", "", "", "", "", 0, 0, 0, 0, 0, 0, "", "HmeWrkPh3Ph4", "", "", "", "", "", "", "", "", 0);
            // The account record, dated today as a culture-formatted short date, is added just
            // above. The responsible-party record is added every time, even when its fields are
            // blank.
            data.addRelatedNameRecord("<Default>", tAlarmNo, "Responsible Party", "AR", txtRPLastName.Text, txtRPFirstName.Text, "", txtRPStrNum.Text, "", txtRPStreet.Text, "", "", txtRPSuite.Text, txtRPCity.Text, txtRPState.Text, txtRPZip.Text, txtRPPhone1.Text, txtRPPhone2.Text, txtRPPhone3.Text, txtRPPhone4.Text, 0, "HmeWrkPh3Ph4", txtRPEmail.Text, "", "", "", "", "", "", "", "", "", 0, "", "", "", "", "");
            string tC1PersonID = lblC1PersonID.Text;
            // Contact 1 is written only when it has a last name and lblC1PersonID is empty; with a
            // person ID present nothing is written for it here.
            if (!txtC1LastName.Text.Equals(""))
            {
                if (tC1PersonID.Equals("")) // Must be a new entry! Verify is NOT Needed!
                {
                    data.addRelatedNameRecord("<Default>", tAlarmNo, "Contact", "AR", txtC1LastName.Text, txtC1FirstName.Text, "", txtC1StrNum.Text, "", txtC1Street.Text, "", "", txtC1Suite.Text, txtC1City.Text, txtC1State.Text, txtC1Zip.Text, txtC1Phone1.Text, txtC1Phone2.Text, txtC1Phone3.Text, txtC1Phone4.Text, 0, "HmeWrkPh3Ph4", txtC1Email.Text, "", "", "", "", "", "", "", "", "", 0, "", "", "", "", "");
                } // if (tC1PersonID == "")
            } // if (!txtC1LastName.Text.Equals(""))

            // Contact 2 follows the same rule, keyed on lblC2PersonID.
            string tC2PersonID = lblC2PersonID.Text;
            if (!txtC2LastName.Text.Equals(""))
            {
                if (tC2PersonID.Equals(""))
                {
                    data.addRelatedNameRecord("<Default>", tAlarmNo, "Contact", "AR", txtC2LastName.Text, txtC2FirstName.Text, "", txtC2StrNum.Text, "", txtC2Street.Text, "", "", txtC2Suite.Text, txtC2City.Text, txtC2State.Text, txtC2Zip.Text, txtC2Phone1.Text, txtC2Phone2.Text, txtC2Phone3.Text, txtC2Phone4.Text, 0, "HmeWrkPh3Ph4", txtC2Email.Text, "", "", "", "", "", "", "", "", "", 0, "", "", "", "", "");
                } // if (tC2PersonID == "")
            } // if (!txtC2LastName.Text.Equals(""))

            // Add Action
            data.addActionRecord("<Default>", tAlarmNo, "AR", "Web-Added", "0", "0", "0", "0", false, "", "", 0, 0, 0, "", "", 0, "", "Added Account Online", "", "", 0, 0, 0);
        } // if (!tAlarmNo.Equals(""))

        // Session holds AlarmNo and LicType only when a number was issued.
        Response.Redirect("NewRegFormPreview.aspx");
    } // protected void btnSubmit_Click(object sender, EventArgs e)

    protected void cbMonitoredBy_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Each company handler stores the number parsed from the chosen entry, e.g. "Name - (123)"
        // gives "123".
        txtMonitoredBy.Text = getCBValue(cbMonitoredBy.SelectedValue);
    } // protected void cbMonitoredBy_SelectedIndexChanged(object sender, EventArgs e)

    protected void cbSoldBy_SelectedIndexChanged(object sender, EventArgs e)
    {
        txtSoldBy.Text = getCBValue(cbSoldBy.SelectedValue);
    } // protected void cbSoldBy_SelectedIndexChanged(object sender, EventArgs e)

    protected void cbServicedBy_SelectedIndexChanged(object sender, EventArgs e)
    {
        txtServicedBy.Text = getCBValue(cbServicedBy.SelectedValue);
    } // protected void cbServicedBy_SelectedIndexChanged(object sender, EventArgs e)

    protected void cbInstalledBy_SelectedIndexChanged(object sender, EventArgs e)
    {
        txtInstalledBy.Text = getCBValue(cbInstalledBy.SelectedValue);
    } // protected void cbInstalledBy_SelectedIndexChanged(object sender, EventArgs e)

    protected string getCBValue(string s)
    {
        string retVal = "-1";

        // Uses the last " - (" so a company name containing that text still parses. Trace "Name -
        // (123)": the text after the 4-character separator is "123)", and removing every ")" and
        // trimming leaves "123".
        int tPos = s.LastIndexOf(" - (");
        if (tPos > -1)
        {
            retVal = s.Substring(tPos + 4).Trim();
            retVal = retVal.Replace(")", "").Trim();
        } // if (tPos > -1)
        else
        {
            // Text without the separator, including an empty string, falls back to "-1".
            retVal = "-1";
        } // else in if (tPos > -1)
        return retVal;
    } // protected string getCBValue(string s)

    protected void btnPrevious_Click(object sender, EventArgs e)
    {
        // After moving back the active tab is never the last one, so Submit is always hidden and
        // Next shown; Previous is hidden only on tab 0.
        TabContainer1.ActiveTabIndex--;
        if (TabContainer1.ActiveTabIndex.Equals(0))
        {
            btnPrevious.Visible = false;
            btnSubmit.Visible = false;
            btnNext.Visible = true;
        } // if (TabContainer1.ActiveTabIndex.Equals(0))
        else
        {
            btnPrevious.Visible = true;
            btnSubmit.Visible = false;
            btnNext.Visible = true;
        } // else in if (TabContainer1.ActiveTabIndex.Equals(0))
    } // protected void btnPrevious_Click(object sender, EventArgs e)

    protected void btnNext_Click(object sender, EventArgs e)
    {
        TabContainer1.ActiveTabIndex++;
        // Reaching the last tab (Tabs.Count - 1) swaps Next for Submit, so records can be
        // submitted only from that tab.
        if (TabContainer1.ActiveTabIndex.Equals(TabContainer1.Tabs.Count - 1))
        {
            btnPrevious.Visible = true;
            btnSubmit.Visible = true;
            btnNext.Visible = false;
        } // if (TabContainer1.ActiveTabIndex.Equals(TabContainer1.Tabs.Count - 1))
        else
        {
            btnPrevious.Visible = true;
            btnSubmit.Visible = false;
            btnNext.Visible = true;
        } // else in if (TabContainer1.ActiveTabIndex.Equals(TabContainer1.Tabs.Count - 1))
    } // protected void btnNext_Click(object sender, EventArgs e)
} // partial class users_UpdateUser : System.Web.UI.Page
