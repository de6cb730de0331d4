<%@ Page Language="C#" Inherits="ViewFB" %>
<html>
<head><title>Feedback</title></head>
<body>
<form runat="server">
<h2>Feedback</h2>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanging="GridView1_SelectedIndexChanging">
<Columns>
<asp:BoundField DataField="fnm" HeaderText="Name" />
<asp:TemplateField HeaderText="Email"><ItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# Eval("feid") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="fmsg" HeaderText="Message" />
<asp:TemplateField HeaderText="Reply"><ItemTemplate><asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" /></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowSelectButton="true" SelectText="Send reply" />
</Columns>
</asp:GridView>
<asp:Label ID="Label4" runat="server" />
</form>
</body>
</html>
