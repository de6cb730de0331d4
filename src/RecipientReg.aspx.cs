/*
 * Registers a hospital behind a six-character text challenge held in session. The first request
 * binds the state list and stores the challenge. Button1_Click goes on only when the trimmed input
 * matches. It rejects an email that d.findemailh counts and otherwise inserts through
 * d.insertdata1. Changing the state rebinds the city list from d.fillcity.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public class RecipientReg : System.Web.UI.Page
{
    protected ValidationSummary ValidationSummary1;
    protected Label lblStatus;
    protected TextBox TextBox1;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox TextBox2;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected DropDownList DropDownList1;
    protected RequiredFieldValidator RequiredFieldValidator9;
    protected DropDownList DropDownList2;
    protected RequiredFieldValidator RequiredFieldValidator4;
    protected TextBox TextBox3;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected TextBox TextBox4;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected RequiredFieldValidator RequiredFieldValidator5;
    protected TextBox TextBox5;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected RequiredFieldValidator RequiredFieldValidator8;
    protected TextBox TextBox6;
    protected RequiredFieldValidator RequiredFieldValidator6;
    protected RegularExpressionValidator RegularExpressionValidator3;
    protected TextBox TextBox7;
    protected RequiredFieldValidator RequiredFieldValidator7;
    protected TextBox txtCaptchaText;
    protected Button btnReGenerate;
    protected Button Button1;

    DAL d = new DAL();
    BAL b = new BAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            fillstate();
            UpdateCaptchaText();
        }
    }
    protected void btnReGenerate_Click(Object sender, EventArgs e)
    {
        UpdateCaptchaText();
    }
    private void UpdateCaptchaText()
    {
        // Resets the input and hides any earlier Failure label whenever a new challenge is issued.
        txtCaptchaText.Text = string.Empty;
        lblStatus.Visible = false;
        // Six characters from the start of a new GUID string, all lowercase hexadecimal digits.
        // Button1_Click compares them exactly and case-sensitively.
        Session["Captcha"] = Guid.NewGuid().ToString().Substring(0, 6);
    }
    private void fillstate()
    {
        DropDownList1.DataSource = d.selectstate();
        DropDownList1.DataTextField = "SName";
        DropDownList1.DataValueField = "sid";
        DropDownList1.DataBind();
        DropDownList1.Items.Insert(0, new ListItem("Select State", "0"));
        // A placeholder, so the city list isn't empty before a state is selected.
        DropDownList2.Items.Insert(0, new ListItem("Select City", "0"));
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        bool boolIsValid = false;
        // With no challenge in session, for example after a timeout, the attempt fails and Failure
        // is shown.
        if (Session["Captcha"] != null)
        {
            if (Convert.ToString(Session["Captcha"]) == txtCaptchaText.Text.Trim())
            {
                boolIsValid = true;
            }
        }
        if (boolIsValid == true)
        {
            lblStatus.Visible = false;



            b.hnm = TextBox1.Text;
            b.hadd = TextBox2.Text;
            // The placeholders convert to 0 when no state or city is chosen. Convert.ToInt16
            // throws on a value outside the Int16 range.
            b.hsid = Convert.ToInt16(DropDownList1.SelectedValue);
            b.hcid = Convert.ToInt16(DropDownList2.SelectedValue);
            b.hcnm = TextBox3.Text;
            b.hno = TextBox4.Text;
            b.heid = TextBox5.Text;
            b.hpass = TextBox6.Text;
            b.hweb = TextBox7.Text;
            // A count above zero means the address is already stored, so nothing is inserted.
            int emailCount = d.findemailh(b);
            if (emailCount > 0)
            {
                Label l1 = new Label();
                l1.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('Email Id Already Registered...')</script>";
                this.Page.Controls.Add(l1);
            }
            else
            {
                int sRowInserted = d.insertdata1(b);
                b.hstatus = false;
                // A positive return from d.insertdata1 is taken as success. Zero or less writes
                // plain text straight into the response instead of showing an alert.
                if (sRowInserted > 0)
                {
                    this.Messagebox("Registration Successfully done.. Now you can Login...");
                }
                else
                {
                    Response.Write("Record Not inserted....");
                }

            }
        }
        else
        {
            lblStatus.Visible = true;
            lblStatus.Text = "Failure";
            lblStatus.ForeColor = System.Drawing.Color.Red;
        }

    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The "Select State" placeholder sends 0 to d.fillcity.
        int SID = Convert.ToInt16(DropDownList1.SelectedValue);
        DataTable dt = d.fillcity(SID);
        DropDownList2.DataSource = dt;
        DropDownList2.DataTextField = "CName";
        DropDownList2.DataValueField = "cid";
        // DataBind clears the earlier items, so the placeholder must be inserted again at index 0
        // after binding.
        DropDownList2.DataBind();
        DropDownList2.Items.Insert(0, new ListItem("Select City", "0"));
    }
    private void Messagebox(string Message)
    {
        Label l1 = new Label();
        // A Label renders Text without HTML encoding, so the script element is emitted as markup
        // and the browser shows the alert on load.
        l1.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('" + Message + "')</script>";
        this.Page.Controls.Add(l1);

    }
}
