<%@ Page Language="C#" Inherits="RequestFromBloodBank" %>
<html>
<head><title>Requests from blood banks</title></head>
<body>
<form runat="server">
<h2>Requests from blood banks</h2>
<asp:GridView ID="GridView1" runat="server" DataKeyNames="mid" OnRowEditing="GridView1_RowEditing" OnRowUpdating="GridView1_RowUpdating">
<Columns><asp:CommandField ShowEditButton="true" ShowCancelButton="false" EditText="Answer" UpdateText="Done" /></Columns>
</asp:GridView>
</form>
</body>
</html>
