<%@ Page Language="C#" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        // The other pages open the database with this connection string.
        Session["connectionString"] = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["alarm"].ConnectionString;
    } // protected void Page_Load(object sender, EventArgs e)
</script>
<a href="users/UpdateUser.aspx">Register a new alarm account</a>
