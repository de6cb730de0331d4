<%@ Page Language="C#" Inherits="Recipient" %>
<html>
<head><title>Hospital login</title></head>
<body>
<form runat="server">
<h2>Hospital login</h2>
<asp:Label ID="Label3" runat="server" Text="Email:" /> <asp:TextBox ID="TextBox1" runat="server" /><br />
<asp:Label ID="Label1" runat="server" Text="Password:" /> <asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /><br />
<asp:Button ID="Button1" runat="server" Text="Login" OnClick="Button1_Click" /><br />
<asp:Label ID="Label2" runat="server" />
</form>
</body>
</html>
