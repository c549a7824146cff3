<%@ Page Language="C#" CodeFile="NewRegFormPreview.aspx.cs" Inherits="users_NewRegFormPreview" %>
Account: <asp:Label ID="lblAlarmNo" runat="server" /><br />
Licence type: <asp:Label ID="lblLicType" runat="server" /><br />
Name: <asp:Label ID="lblName" runat="server" /><br />
Address: <asp:Label ID="lblAddress" runat="server" /><br />
Phones: <asp:Label ID="lblPhones" runat="server" /><br />
E-mail: <asp:Label ID="lblEmail" runat="server" /><br />
Location type: <asp:Label ID="lblLocation" runat="server" /><br />
Monitored, sold, serviced, installed by: <asp:Label ID="lblCompanies" runat="server" /><br />
