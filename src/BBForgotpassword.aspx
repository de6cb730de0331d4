<%@ Page Language="C#" Inherits="BBForgotpassword" %>
<html>
<head><title>Forgot password</title></head>
<body>
<form runat="server">
<h2>Blood bank: forgot password</h2>
Email: <asp:TextBox ID="TextBox1" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="Send password" OnClick="Button1_Click" /><br />
<asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
