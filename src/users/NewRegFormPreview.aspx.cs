using System;

public partial class users_NewRegFormPreview : System.Web.UI.Page
{
    myDataAccess data;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a connection string the user is sent back to the start page.
        if ((Session["connectionString"] == null) || (Session["connectionString"].ToString().Equals("")))
        {
            Response.Redirect("../Default.aspx");
        } // if ((Session["connectionString"] == null) ...
        data = new myDataAccess(Session["connectionString"].ToString());

        // Show the account that the registration page has just added
        if (Session["AlarmNo"] != null)
        {
            using (System.Data.OleDb.OleDbDataReader objDR = data.myDataReader("SELECT * FROM LICENSE WHERE AlarmNo = ?", Session["AlarmNo"].ToString()))
            {
                if (objDR.Read())
                {
                    lblAlarmNo.Text = objDR["AlarmNo"].ToString();
                    lblLicType.Text = Session["LicType"].ToString();
                    lblName.Text = objDR["LastName"] + ", " + objDR["FirstName"];
                    lblAddress.Text = objDR["StrNum"] + " " + objDR["Street"] + " " + objDR["Suite"] + ", " + objDR["City"] + ", " + objDR["State"] + " " + objDR["Zip"];
                    lblPhones.Text = objDR["Phone1"] + " " + objDR["Phone2"];
                    lblEmail.Text = objDR["Email"].ToString();
                    lblLocation.Text = objDR["LicenseType"].ToString();
                    lblCompanies.Text = objDR["MonitoredBy"] + " " + objDR["SoldBy"] + " " + objDR["ServicedBy"] + " " + objDR["InstalledBy"];
                } // if (objDR.Read())
            } // using (System.Data.OleDb.OleDbDataReader objDR = data.myDataReader("SELECT * FROM LICENSE ...
        } // if (Session["AlarmNo"] != null)
    } // protected void Page_Load(object sender, EventArgs e)
} // public partial class users_NewRegFormPreview : System.Web.UI.Page
