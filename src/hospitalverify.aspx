<%@ Page Language="C#" Inherits="hospitalverify" %>
<html>
<head><title>Approve</title></head>
<body>
<form runat="server">
<h2>Hospitals</h2>
<asp:GridView ID="GridView1" runat="server" DataKeyNames="hid" OnSelectedIndexChanging="GridView1_SelectedIndexChanging">
<Columns><asp:CommandField ShowSelectButton="true" SelectText="Approve" /></Columns>
</asp:GridView>
<h2>Blood banks</h2>
<asp:GridView ID="GridView2" runat="server" DataKeyNames="bid" OnSelectedIndexChanging="GridView2_SelectedIndexChanging">
<Columns><asp:CommandField ShowSelectButton="true" SelectText="Approve" /></Columns>
</asp:GridView><br />
<a href="ViewFB.aspx">Feedback</a>
</form>
</body>
</html>
