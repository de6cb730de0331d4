<%@ Page Language="C#" Inherits="UStock" %>
<html>
<head><title>Stock</title></head>
<body>
<form runat="server">
<h2>Blood stock</h2>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="stbgid" OnSelectedIndexChanging="GridView1_SelectedIndexChanging">
<Columns>
<asp:BoundField DataField="Blood_Group" HeaderText="Blood group" />
<asp:TemplateField HeaderText="Units"><ItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("stcount") %>' /></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowSelectButton="true" SelectText="Save" />
</Columns>
</asp:GridView>
</form>
</body>
</html>
