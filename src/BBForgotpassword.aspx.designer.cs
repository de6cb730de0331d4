// Controls of BBForgotpassword.aspx that its code-behind uses.
public partial class BBForgotpassword
{
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.Label Label1;
}
