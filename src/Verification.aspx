<%@ Page Language="C#" Inherits="Verification" %>
<html>
<head><title>Verification</title></head>
<body>
<form runat="server">
<asp:Label ID="Label1" runat="server" /><br />
<a href="Donor.aspx">Donor login</a>
</form>
</body>
</html>
