<%@ Page Language="C#" Inherits="Home" %>
<html>
<head><title>Blood Bank</title></head>
<body>
<form runat="server">
<h1>Blood Bank</h1>
<a href="Default.aspx">Blood stock</a><br />
<a href="donor_reg.aspx">Donor registration</a><br />
<a href="Donor.aspx">Donor login</a><br />
<a href="CreateBloodBank.aspx">Blood bank registration</a><br />
<a href="BBLogin.aspx">Blood bank login</a><br />
<a href="BBForgotpassword.aspx">Blood bank: forgot password</a><br />
<a href="RecipientReg.aspx">Hospital registration</a><br />
<a href="Recipient.aspx">Hospital login</a><br />
<a href="Admin.aspx">Admin</a><br />
<a href="Contact.aspx">Contact us</a>
</form>
</body>
</html>
