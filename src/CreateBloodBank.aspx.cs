/*
 * Registers a new blood bank behind a six-character text challenge held in session. The first
 * request binds the state list and stores the challenge, and btnReGenerate replaces it.
 * Button1_Click goes on only when the trimmed input equals that value. It rejects an email that
 * d.findemailbb counts, inserts through d.insertbb, looks up the new id with d.findbbid, and seeds
 * eight rows through d.firstupdate. Choosing a state rebinds the city list from d.fillcity.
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
using System.Web.Mail;


public class BBRegistration : System.Web.UI.Page
{
    protected ValidationSummary ValidationSummary1;
    protected Label lblStatus;
    protected TextBox TextBox1;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected RegularExpressionValidator RegularExpressionValidator4;
    protected TextBox TextBox2;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected RegularExpressionValidator RegularExpressionValidator5;
    protected DropDownList DropDownList1;
    protected RequiredFieldValidator RequiredFieldValidator8;
    protected DropDownList DropDownList2;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected TextBox TextBox3;
    protected RequiredFieldValidator RequiredFieldValidator4;
    protected TextBox TextBox4;
    protected RequiredFieldValidator RequiredFieldValidator5;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected TextBox TextBox5;
    protected RequiredFieldValidator RequiredFieldValidator6;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected TextBox TextBox6;
    protected RequiredFieldValidator RequiredFieldValidator7;
    protected RegularExpressionValidator RegularExpressionValidator3;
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
        // Empties the input box and hides any earlier Failure message, so each new challenge
        // starts fresh.
        txtCaptchaText.Text = string.Empty;
        lblStatus.Visible = false;
        // Takes the first six characters of a new GUID's string form, which are lowercase
        // hexadecimal digits. Button1_Click compares against this value exactly and
        // case-sensitively.
        Session["Captcha"] = Guid.NewGuid().ToString().Substring(0, 6);
    }


    private void fillstate()
    {
        DropDownList1.DataSource = d.selectstate();
        DropDownList1.DataTextField = "SName";
        DropDownList1.DataValueField = "sid";
        DropDownList1.DataBind();
        DropDownList1.Items.Insert(0, new ListItem("Select State", "0"));
        // Gives the city list a placeholder before any state is chosen.
        // DropDownList1_SelectedIndexChanged rebinds it once a state is picked.
        DropDownList2.Items.Insert(0, new ListItem("Select City", "0"));
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        bool boolIsValid = false;
        // A missing session value, for example after the session expires, leaves boolIsValid false
        // and shows Failure.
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





            b.bnm = TextBox1.Text;
            b.bcnm = TextBox2.Text;
            b.bsid = Convert.ToInt16(DropDownList1.SelectedValue);
            b.bcid = Convert.ToInt16(DropDownList2.SelectedValue);
            b.barea = TextBox3.Text;
            b.bno = TextBox4.Text;
            b.beid = TextBox5.Text;
            b.bpass = TextBox6.Text;
            int emailCount = d.findemailbb(b);
            if (emailCount > 0)
            {
                Label l1 = new Label();
                l1.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('Email Id Already Registered...')</script>";
                this.Page.Controls.Add(l1);
            }
            else
            {
                int sRowInserted = d.insertbb(b);
                int bid = d.findbbid(b);
                b.status = false;
                // Runs once for each value 1 through 8, reusing the same b object. Each call gets
                // a count of 0 and the id returned by d.findbbid, and sees b.status as false. This
                // loop runs before the insert result is checked.
                for (int i = 1; i <= 8; i++)
                {
                    b.stcount = 0;
                    b.stbgid = i;
                    b.stbbid = bid;
                    d.firstupdate(b);
                }
                if (sRowInserted > 0)
                {


                    Messagebox("You can login after verified by admin..");
                }
                else
                {
                    Messagebox("Registration Unsuccesfull..");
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
        // Picking the "Select State" placeholder passes 0 to d.fillcity.
        int SID = Convert.ToInt16(DropDownList1.SelectedValue);
        DataTable dt = d.fillcity(SID);
        DropDownList2.DataSource = dt;
        DropDownList2.DataTextField = "CName";
        DropDownList2.DataValueField = "cid";
        DropDownList2.DataBind();
        // Re-added after every bind because DataBind clears the list's earlier items.
        DropDownList2.Items.Insert(0, new ListItem("Select City", "0"));
    }

    private void Messagebox(string Message)
    {
        Label l1 = new Label();
        // A Label renders its Text without HTML encoding, so this script element reaches the
        // browser and shows the alert when the page loads.
        l1.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('" + Message + "')</script>";
        this.Page.Controls.Add(l1);

    }



}
