/*
 * Lets a logged-in user record a patient against the id kept in session. Page_Load sends anyone
 * without Session["rec"] back to Recipient.aspx, fills the blood group list on the first request,
 * and copies Session["hid"] into ViewState on every load. Button1_Click copies the form and that
 * stored id into the shared BAL object, passes it to d.insertdata2, and reports the outcome with a
 * script alert. It clears the form only when the returned count is positive.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public class AddPatientDetails : System.Web.UI.Page
{
    protected TextBox TextBox1;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected TextBox TextBox2;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected RangeValidator RangeValidator1;
    protected RadioButtonList RadioButtonList1;
    protected RequiredFieldValidator RequiredFieldValidator4;
    protected DropDownList DropDownList1;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected TextBox TextBox3;
    protected RequiredFieldValidator RequiredFieldValidator5;
    protected TextBox TextBox5;
    protected RequiredFieldValidator RequiredFieldValidator6;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected TextBox TextBox4;
    protected Button Button1;
    protected ValidationSummary ValidationSummary1;

    BAL b = new BAL();
    DAL d = new DAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["rec"] == null)
        {
            string sTxt = "You logged Out";
            // Response.Redirect with one argument ends the response, so the rest of Page_Load does
            // not run for a logged-out user.
            Response.Redirect("Recipient.aspx?text=" + sTxt);
        }
        if (!IsPostBack)
        {
            fillbloodgroup();
        }
        if (Session["hid"] != null)
        {
            // Convert.ToInt16 throws on text outside the Int16 range. ViewState keeps the value
            // across postbacks, where Button1_Click reads it.
            int hid = Convert.ToInt16(Session["hid"].ToString());
            ViewState["hid"] = hid;
        }
    }

    private void fillbloodgroup()
    {
        DropDownList1.DataSource = d.selectbg();
        DropDownList1.DataTextField = "Blood_Group";
        DropDownList1.DataValueField = "bgid";
        DropDownList1.DataBind();

        // This must come after DataBind, which clears the list's earlier items. Its value "0" is
        // what Button1_Click passes on when no group is chosen.
        DropDownList1.Items.Insert(0, new ListItem("Select Blood Group", "0"));
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        b.pnm = TextBox1.Text;
        b.pag = TextBox2.Text;
        // SelectedItem is null when no option is chosen, so reading Text here needs a selection.
        b.pgn = RadioButtonList1.SelectedItem.Text;
        b.pbgid = Convert.ToInt16(DropDownList1.SelectedValue);
        b.pde = TextBox3.Text;
        b.pmo = TextBox5.Text;
        b.pmsg = TextBox4.Text;
        // Needs ViewState["hid"] to have been set by Page_Load on some request of this page, since
        // a null entry throws on ToString.
        b.phid = Convert.ToInt16(ViewState["hid"].ToString());
        int sRowInserted = d.insertdata2(b);
        if (sRowInserted > 0)
        {
            Label l2 = new Label();
            l2.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('Record inserted Successfully...')</script>";
            this.Page.Controls.Add(l2);
            // Clearing runs only after a positive insert count, so a failed attempt keeps the
            // entered values for another try.
            clear();
        }
        else
        {
            Label l3 = new Label();
            l3.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('Record not inserted Successfully...')</script>";
            this.Page.Controls.Add(l3);
        }
    }
    protected void clear()
    {
        TextBox1.Text = "";
        TextBox2.Text = "";
        TextBox3.Text = "";
        TextBox4.Text = "";
        TextBox5.Text = "";
        RadioButtonList1.ClearSelection();
        DropDownList1.ClearSelection();
    }
}
