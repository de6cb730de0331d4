<%@ Page Language="C#" Inherits="BBLogin" %>
<html>
<head><title>Blood bank login</title></head>
<body>
<form runat="server">
<h2>Blood bank login</h2>
Email: <asp:TextBox ID="TextBox1" runat="server" /><br />
Password: <asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /><br />
<asp:Button ID="Button1" runat="server" Text="Login" OnClick="Button1_Click" /><br />
<asp:Label ID="Label1" runat="server" /><br />
<a href="BBForgotpassword.aspx">Forgot password</a>
</form>
</body>
</html>
