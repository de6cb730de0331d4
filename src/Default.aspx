<%@ Page Language="C#" Inherits="_Default" %>
<html>
<head><title>Blood stock</title></head>
<body>
<form runat="server">
<h2>Blood stock</h2>
<asp:GridView ID="GridView1" runat="server" DataSourceID="ObjectDataSource1" />
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="DAL" SelectMethod="fillallstock" /><br />
<a href="Home.aspx">Home</a>
</form>
</body>
</html>
