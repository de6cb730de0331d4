/*
 * Registers a donor. The first load fills the state and blood group lists and stores a
 * six-character captcha in session, and choosing a state rebinds the city list. Submit checks the
 * captcha and copies the form into BAL. It then rejects an address DAL.findemail already finds,
 * inserts the donor and mails a Verification.aspx link carrying the id findverifyid returns for
 * that address. Outcomes are shown as script alerts.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using System.Net;

public partial class donor_reg : System.Web.UI.Page
{
    DAL d = new DAL();
    BAL b = new BAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, because postbacks keep the bound items in view state and
        // a fresh captcha would invalidate the one being typed.
        if (!IsPostBack)
        {
            fillstate();
            fillbloodgroup();
            UpdateCaptchaText();
        }

    }
    protected void btnReGenerate_Click(object sender, EventArgs e)
    {
        UpdateCaptchaText();
    }
    private void UpdateCaptchaText()
    {
        txtCaptchaText.Text = string.Empty;
        lblStatus.Visible = false;
        // The first six characters of a GUID string are hex digits, e.g. a GUID beginning
        // "3f2a9c1b-" yields "3f2a9c".
        Session["Captcha"] = Guid.NewGuid().ToString().Substring(0, 6);
    }
    private void fillbloodgroup()
    {
        DropDownList4.DataSource = d.selectbg();
        DropDownList4.DataTextField = "Blood_Group";
        DropDownList4.DataValueField = "bgid";
        DropDownList4.DataBind();
        // The placeholder with value "0" is inserted after DataBind, since binding replaces the
        // existing items.
        DropDownList4.Items.Insert(0, new ListItem("Select Blood Group", "0"));

    }
    private void fillstate()
    {
        DropDownList5.DataSource = d.selectstate();
        DropDownList5.DataTextField = "SName";
        DropDownList5.DataValueField = "sid";
        DropDownList5.DataBind();
        DropDownList5.Items.Insert(0, new ListItem("Select State", "0"));
        DropDownList6.Items.Insert(0, new ListItem("Select City", "0"));
    }
    protected void Button1_Click1(object sender, EventArgs e)
    {
        bool isCaptchaMatch = false;
        // The match is exact and case-sensitive against the trimmed input; a missing session value
        // fails the check.
        if (Session["Captcha"] != null && Convert.ToString(Session["Captcha"]) == txtCaptchaText.Text.Trim())
        {
            isCaptchaMatch = true;
        }

        if (isCaptchaMatch)
        {
            lblStatus.Visible = false;
            b.dnm = TextBox1.Text;
            b.dgn = RadioButtonList1.SelectedItem.Text;
            b.dbd = Convert.ToDateTime(TextBox8.Text);
            // Selected values are converted to Int16, so the placeholder value "0" passes through
            // as 0.
            b.dbgid = Convert.ToInt16(DropDownList4.SelectedValue);
            b.dsid = Convert.ToInt16(DropDownList5.SelectedValue);
            b.dcid = Convert.ToInt16(DropDownList6.SelectedValue);
            b.darea = TextBox4.Text;
            b.dmo = TextBox5.Text;
            b.deid = TextBox6.Text;
            b.dpss = TextBox7.Text;
            // A positive count means the address is already stored, and nothing is inserted.
            int verifyemail = d.findemail(b);
            if (verifyemail > 0)
            {
                Label l = new Label();
                l.Text = "<script language='javascript'>" + System.Environment.NewLine + "window.alert('Email Id Already Registered...')</script>";
                this.Page.Controls.Add(l);
            }

            else
            {
                int i = d.insertdata(b);
                if (i > 0)
                {
                    // sendemail runs only after a successful insert, because GetUserID looks up
                    // the new row by the same address.
                    if (sendemail())
                    {
                        Messagebox("Verification Link Is sent on email id. Click on that link to proceed further..");
                    }
                    else
                    {
                        Messagebox("Verification mail could not be sent. Please contact us.");
                    }
                }
                else
                {
                    Response.Write("Record Not inserted...");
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
    /// <summary>
    /// Rebinds the city list for the chosen state id and puts its placeholder back at index 0.
    /// </summary>
    protected void DropDownList5_SelectedIndexChanged(object sender, EventArgs e)
    {
        int i = Convert.ToInt16(DropDownList5.SelectedValue);
        DropDownList6.DataSource = d.fillcity(i);
        DropDownList6.DataTextField = "CName";
        DropDownList6.DataValueField = "cid";
        DropDownList6.DataBind();
        DropDownList6.Items.Insert(0, new ListItem("Select City", "0"));


    }
    public bool sendemail()
    {

        try
        {
            MailMessage mail = new MailMessage();

            mail.From = new MailAddress("verification.sender@mail.example");

            mail.To.Add(TextBox6.Text);

            mail.Subject = "Verification Email";
            // The link is resolved against the current request URL, e.g. a request to
            // /app/donor_reg.aspx gives /app/Verification.aspx?id=…. It is then HTML-encoded for
            // the href attribute.
            string verificationLink = Server.HtmlEncode(new Uri(Request.Url, "Verification.aspx?id=" + GetUserID(TextBox6.Text)).ToString());
            mail.Body = "<a href='" + verificationLink + "'>Click Here to verify your acount</a>";
            mail.IsBodyHtml=true;
            SmtpClient smtp = new SmtpClient();
            smtp.Send(mail);
            return true;
        }
        catch (Exception ex)
        {
            // Any exception, from the id lookup or from sending, comes back as false instead of
            // propagating.
            return false;
        }
    }
    private string GetUserID(string emailid)
    {
        // Takes column 0 of the first row; with no row this throws, and sendemail turns that into
        // false.
        return d.findverifyid(emailid).Rows[0][0].ToString();
    }
    private void Messagebox(string Message)
    {
        Label l = new Label();
        l.Text = "<script language='javascript'>" + System.Environment.NewLine + "window.alert('" + Message + "')</script>";
        this.Page.Controls.Add(l);
    }
}
