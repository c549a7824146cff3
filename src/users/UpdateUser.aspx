<%@ Page Language="C#" CodeFile="UpdateUser.aspx.cs" Inherits="users_UpdateUser" %>
<form runat="server">
<ajaxToolkit:TabContainer ID="TabContainer1" runat="server">
<ajaxToolkit:TabPanel ID="tabSite" runat="server">
<asp:DropDownList ID="cbLocation" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbLocation_SelectedIndexChanged" />
<asp:Label ID="lblFee" runat="server" />
<asp:Label ID="lblAlarmNo" runat="server" />
<asp:TextBox ID="txtLastName" runat="server" />
<asp:TextBox ID="txtFirstName" runat="server" />
<asp:TextBox ID="txtStrNum" runat="server" />
<asp:TextBox ID="txtStreet" runat="server" />
<asp:TextBox ID="txtSuite" runat="server" />
<asp:TextBox ID="txtCity" runat="server" />
<asp:TextBox ID="txtState" runat="server" />
<asp:TextBox ID="txtZip" runat="server" />
<asp:TextBox ID="c1txtPhone1" runat="server" />
<asp:TextBox ID="c1txtPhone2" runat="server" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:TextBox ID="txtComments" runat="server" />
</ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabCompanies" runat="server">
<asp:DropDownList ID="cbMonitoredBy" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbMonitoredBy_SelectedIndexChanged" />
<asp:TextBox ID="txtMonitoredBy" runat="server" />
<asp:DropDownList ID="cbSoldBy" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbSoldBy_SelectedIndexChanged" />
<asp:TextBox ID="txtSoldBy" runat="server" />
<asp:DropDownList ID="cbServicedBy" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbServicedBy_SelectedIndexChanged" />
<asp:TextBox ID="txtServicedBy" runat="server" />
<asp:DropDownList ID="cbInstalledBy" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbInstalledBy_SelectedIndexChanged" />
<asp:TextBox ID="txtInstalledBy" runat="server" />
</ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabRP" runat="server">
<asp:Button ID="btnCopySite" runat="server" Text="Copy site" OnClick="btnCopySite_Click" />
<asp:TextBox ID="txtRPLastName" runat="server" />
<asp:TextBox ID="txtRPFirstName" runat="server" />
<asp:TextBox ID="txtRPStrNum" runat="server" />
<asp:TextBox ID="txtRPStreet" runat="server" />
<asp:TextBox ID="txtRPSuite" runat="server" />
<asp:TextBox ID="txtRPCity" runat="server" />
<asp:TextBox ID="txtRPState" runat="server" />
<asp:TextBox ID="txtRPZip" runat="server" />
<asp:TextBox ID="txtRPPhone1" runat="server" />
<asp:TextBox ID="txtRPPhone2" runat="server" />
<asp:TextBox ID="txtRPPhone3" runat="server" />
<asp:TextBox ID="txtRPPhone4" runat="server" />
<asp:TextBox ID="txtRPEmail" runat="server" />
</ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabContacts" runat="server">
<asp:Label ID="lblC1PersonID" runat="server" />
<asp:TextBox ID="txtC1LastName" runat="server" />
<asp:TextBox ID="txtC1FirstName" runat="server" />
<asp:TextBox ID="txtC1StrNum" runat="server" />
<asp:TextBox ID="txtC1Street" runat="server" />
<asp:TextBox ID="txtC1Suite" runat="server" />
<asp:TextBox ID="txtC1City" runat="server" />
<asp:TextBox ID="txtC1State" runat="server" />
<asp:TextBox ID="txtC1Zip" runat="server" />
<asp:TextBox ID="txtC1Phone1" runat="server" />
<asp:TextBox ID="txtC1Phone2" runat="server" />
<asp:TextBox ID="txtC1Phone3" runat="server" />
<asp:TextBox ID="txtC1Phone4" runat="server" />
<asp:TextBox ID="txtC1Email" runat="server" />
<asp:Label ID="lblC2PersonID" runat="server" />
<asp:TextBox ID="txtC2LastName" runat="server" />
<asp:TextBox ID="txtC2FirstName" runat="server" />
<asp:TextBox ID="txtC2StrNum" runat="server" />
<asp:TextBox ID="txtC2Street" runat="server" />
<asp:TextBox ID="txtC2Suite" runat="server" />
<asp:TextBox ID="txtC2City" runat="server" />
<asp:TextBox ID="txtC2State" runat="server" />
<asp:TextBox ID="txtC2Zip" runat="server" />
<asp:TextBox ID="txtC2Phone1" runat="server" />
<asp:TextBox ID="txtC2Phone2" runat="server" />
<asp:TextBox ID="txtC2Phone3" runat="server" />
<asp:TextBox ID="txtC2Phone4" runat="server" />
<asp:TextBox ID="txtC2Email" runat="server" />
</ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
<asp:Button ID="btnPrevious" runat="server" Text="Previous" OnClick="btnPrevious_Click" />
<asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" />
<asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
</form>
