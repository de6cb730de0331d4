<%@ Page Language="C#" Inherits="RecipientReg" %>
<html>
<head><title>Hospital registration</title></head>
<body>
<form runat="server">
<h2>Hospital registration</h2>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
Hospital name: <asp:TextBox ID="TextBox1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="Hospital name required" Text="*" /><br />
Address: <asp:TextBox ID="TextBox2" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="Address required" Text="*" /><br />
State: <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="DropDownList1" InitialValue="0" ErrorMessage="Select a state" Text="*" /><br />
City: <asp:DropDownList ID="DropDownList2" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="DropDownList2" InitialValue="0" ErrorMessage="Select a city" Text="*" /><br />
Contact person: <asp:TextBox ID="TextBox3" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox3" ErrorMessage="Contact person required" Text="*" /><br />
Phone: <asp:TextBox ID="TextBox4" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox4" ErrorMessage="Phone required" Text="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox4" ValidationExpression="\d{10}" ErrorMessage="Phone: 10 digits" Text="*" /><br />
Email: <asp:TextBox ID="TextBox5" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="TextBox5" ErrorMessage="Email required" Text="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox5" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email not valid" Text="*" /><br />
Password: <asp:TextBox ID="TextBox6" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="TextBox6" ErrorMessage="Password required" Text="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="TextBox6" ValidationExpression=".{6,}" ErrorMessage="Password: at least 6 characters" Text="*" /><br />
Website: <asp:TextBox ID="TextBox7" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="TextBox7" ErrorMessage="Website required" Text="*" /><br />
<img src="Captcha.aspx" alt="captcha" /> <asp:Button ID="btnReGenerate" runat="server" Text="New code" CausesValidation="false" OnClick="btnReGenerate_Click" /><br />
Code: <asp:TextBox ID="txtCaptchaText" runat="server" /> <asp:Label ID="lblStatus" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="Register" OnClick="Button1_Click" />
</form>
</body>
</html>
