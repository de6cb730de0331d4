// Controls of donor_reg.aspx that its code-behind uses.
public partial class donor_reg
{
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
    protected global::System.Web.UI.WebControls.TextBox TextBox8;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList4;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList5;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList6;
    protected global::System.Web.UI.WebControls.TextBox TextBox4;
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
    protected global::System.Web.UI.WebControls.TextBox TextBox6;
    protected global::System.Web.UI.WebControls.TextBox TextBox7;
    protected global::System.Web.UI.WebControls.TextBox txtCaptchaText;
    protected global::System.Web.UI.WebControls.Label lblStatus;
}
