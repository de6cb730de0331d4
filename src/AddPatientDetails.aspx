<%@ Page Language="C#" Inherits="AddPatientDetails" %>
<html>
<head><title>Add patient</title></head>
<body>
<form runat="server">
<h2>Add patient</h2>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
Name: <asp:TextBox ID="TextBox1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="Name required" Text="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox1" ValidationExpression="[a-zA-Z .]+" ErrorMessage="Name: letters only" Text="*" /><br />
Age: <asp:TextBox ID="TextBox2" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="Age required" Text="*" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="TextBox2" Type="Integer" MinimumValue="1" MaximumValue="120" ErrorMessage="Age: 1 to 120" Text="*" /><br />
Gender: <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem>Male</asp:ListItem><asp:ListItem>Female</asp:ListItem></asp:RadioButtonList>
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="RadioButtonList1" ErrorMessage="Gender required" Text="*" /><br />
Blood group: <asp:DropDownList ID="DropDownList1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="DropDownList1" InitialValue="0" ErrorMessage="Select a blood group" Text="*" /><br />
Disease: <asp:TextBox ID="TextBox3" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox3" ErrorMessage="Disease required" Text="*" /><br />
Mobile: <asp:TextBox ID="TextBox5" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="TextBox5" ErrorMessage="Mobile required" Text="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox5" ValidationExpression="\d{10}" ErrorMessage="Mobile: 10 digits" Text="*" /><br />
Message: <asp:TextBox ID="TextBox4" runat="server" TextMode="MultiLine" /><br />
<asp:Button ID="Button1" runat="server" Text="Add patient" OnClick="Button1_Click" /><br />
<a href="SearchBlood.aspx">Search blood for a patient</a>
</form>
</body>
</html>
