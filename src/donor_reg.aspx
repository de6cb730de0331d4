<%@ Page Language="C#" Inherits="donor_reg" %>
<html>
<head><title>Donor registration</title></head>
<body>
<form runat="server">
<h2>Donor registration</h2>
<asp:ValidationSummary runat="server" />
Name: <asp:TextBox ID="TextBox1" runat="server" />
<asp:RequiredFieldValidator runat="server" ControlToValidate="TextBox1" ErrorMessage="Name required" Text="*" /><br />
Gender: <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem>Male</asp:ListItem><asp:ListItem>Female</asp:ListItem></asp:RadioButtonList>
<asp:RequiredFieldValidator runat="server" ControlToValidate="RadioButtonList1" ErrorMessage="Gender required" Text="*" /><br />
Birth date (yyyy-mm-dd): <asp:TextBox ID="TextBox8" runat="server" />
<asp:RequiredFieldValidator runat="server" ControlToValidate="TextBox8" ErrorMessage="Birth date required" Text="*" />
<asp:RegularExpressionValidator runat="server" ControlToValidate="TextBox8" ValidationExpression="\d{4}-\d{2}-\d{2}" ErrorMessage="Birth date: yyyy-mm-dd" Text="*" /><br />
Blood group: <asp:DropDownList ID="DropDownList4" runat="server" />
<asp:RequiredFieldValidator runat="server" ControlToValidate="DropDownList4" InitialValue="0" ErrorMessage="Select a blood group" Text="*" /><br />
State: <asp:DropDownList ID="DropDownList5" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList5_SelectedIndexChanged" />
<asp:RequiredFieldValidator runat="server" ControlToValidate="DropDownList5" InitialValue="0" ErrorMessage="Select a state" Text="*" /><br />
City: <asp:DropDownList ID="DropDownList6" runat="server" />
<asp:RequiredFieldValidator runat="server" ControlToValidate="DropDownList6" InitialValue="0" ErrorMessage="Select a city" Text="*" /><br />
Area: <asp:TextBox ID="TextBox4" runat="server" /><br />
Mobile: <asp:TextBox ID="TextBox5" runat="server" />
<asp:RegularExpressionValidator runat="server" ControlToValidate="TextBox5" ValidationExpression="\d{10}" ErrorMessage="Mobile: 10 digits" Text="*" /><br />
Email: <asp:TextBox ID="TextBox6" runat="server" />
<asp:RequiredFieldValidator runat="server" ControlToValidate="TextBox6" ErrorMessage="Email required" Text="*" />
<asp:RegularExpressionValidator runat="server" ControlToValidate="TextBox6" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email not valid" Text="*" /><br />
Password: <asp:TextBox ID="TextBox7" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator runat="server" ControlToValidate="TextBox7" ErrorMessage="Password required" Text="*" /><br />
<img src="Captcha.aspx" alt="captcha" /> <asp:Button ID="btnReGenerate" runat="server" Text="New code" CausesValidation="false" OnClick="btnReGenerate_Click" /><br />
Code: <asp:TextBox ID="txtCaptchaText" runat="server" /> <asp:Label ID="lblStatus" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="Register" OnClick="Button1_Click1" />
</form>
</body>
</html>
