<%@ Page Language="C#" Inherits="PatientDetails" %>
<html>
<head><title>Search blood</title></head>
<body>
<form runat="server">
<h2>Search blood for a patient</h2>
Blood group: <asp:DropDownList ID="DropDownList1" runat="server" />
<asp:Button ID="Button2" runat="server" Text="Show patients" OnClick="Button2_Click" /><br />
<asp:GridView ID="GridView1" runat="server" DataKeyNames="pid,bgid" AutoGenerateSelectButton="true" OnSelectedIndexChanging="GridView1_SelectedIndexChanging" /><br />
<asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanging="GridView2_SelectedIndexChanging">
<Columns>
<asp:BoundField DataField="bnm" HeaderText="Blood bank" />
<asp:TemplateField HeaderText="Email"><ItemTemplate><asp:Label ID="Label4" runat="server" Text='<%# Eval("beid") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Stock"><ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("stcount") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Blood group"><ItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# Eval("Blood_Group") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Quantity"><ItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text="1" /></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowSelectButton="true" SelectText="Send request" />
</Columns>
</asp:GridView>
<asp:Label ID="Label3" runat="server" />
</form>
</body>
</html>
