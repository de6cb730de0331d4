<%@ Page Language="C#" Inherits="Contact" %>
<html>
<head><title>Contact us</title></head>
<body>
<form runat="server">
<h2>Contact us</h2>
Name: <asp:TextBox ID="TextBox1" runat="server" /><br />
Email: <asp:TextBox ID="TextBox2" runat="server" /><br />
Message: <asp:TextBox ID="TextBox3" runat="server" TextMode="MultiLine" /><br />
<asp:Button ID="Button1" runat="server" Text="Send" OnClick="Button1_Click" />
</form>
</body>
</html>
