// Controls of Admin.aspx that its code-behind uses.
public partial class Admin
{
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.TextBox TextBox2;
    protected global::System.Web.UI.WebControls.Label Label1;
}
