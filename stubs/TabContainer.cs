// Stand-in for AjaxControlToolkit's TabContainer: all panels render, all but the active one hidden.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class TabPanel : Panel
    {
    } // public class TabPanel : Panel

    [ParseChildren(false)]
    public class TabContainer : WebControl
    {
        public int ActiveTabIndex
        {
            get { return (int)(ViewState["ActiveTabIndex"] ?? 0); }
            set { ViewState["ActiveTabIndex"] = value; }
        }

        public ControlCollection Tabs { get { return Controls; } }

        protected override void AddParsedSubObject(object obj)
        {
            if (obj is TabPanel)
            {
                Controls.Add((TabPanel)obj);
            } // if (obj is TabPanel)
        } // protected override void AddParsedSubObject(object obj)

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            for (int i = 0; i < Tabs.Count; i++)
            {
                ((TabPanel)Tabs[i]).Style["display"] = i.Equals(ActiveTabIndex) ? "block" : "none";
            } // for (int i = 0; i < Tabs.Count; i++)
        } // protected override void OnPreRender(EventArgs e)
    } // public class TabContainer : WebControl
} // namespace AjaxControlToolkit
