/*
 * Lets a logged-in hospital find patients by blood group, pick one, view matching stock rows, and
 * email a request to the address in the chosen row. Button2_Click fills GridView1 from
 * d.fillpgrid. Selecting a patient copies two data keys into b and fills GridView2 from
 * d.fillbbgrid. Selecting a GridView2 row loads details through d.findinhp using the id kept in
 * ViewState, checks the entered quantity against that row's available figure, and sends the mail
 * through SmtpClient.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net;
using System.Net.Mail;
using System.Data.SqlClient;

public class PatientDetails : System.Web.UI.Page
{
    protected DropDownList DropDownList1;
    protected Button Button2;
    protected GridView GridView1;
    protected GridView GridView2;
    protected Label Label3;

    BAL b = new BAL();
    DAL d = new DAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["rec"] == null)
        {
            string sTxt = "You logged Out";
            // A missing Session["rec"] redirects to BBLogin.aspx, and Redirect ends the response.
            Response.Redirect("BBLogin.aspx?text=" + sTxt);
        }
        if (!IsPostBack)
        {
            fillbg();
        }
        if (Session["hid"] != null)
        {
            int hid = Convert.ToInt16(Session["hid"].ToString());
            ViewState["hid"] = hid;
        }

    }
    private void fillbg()
    {
        DropDownList1.DataSource = d.selectbg();
        DropDownList1.DataTextField = "Blood_Group";
        DropDownList1.DataValueField = "bgid";
        DropDownList1.DataBind();

        DropDownList1.Items.Insert(0, new ListItem("Select Blood Group", "0"));

    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        b.pbgid = Convert.ToInt16(DropDownList1.SelectedValue);
        // d.fillpgrid runs twice, once to count and once to bind. GridView2 is hidden on every
        // search, so stock rows from an earlier patient don't stay on screen.
        int rows = d.fillpgrid(b).Rows.Count;

        if (rows > 0)
        {
            GridView1.Visible = true;
            GridView1.DataSource = d.fillpgrid(b);
            GridView1.DataBind();
            GridView2.Visible = false;

        }
        else
        {
            Label l1 = new Label();
            l1.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('Patient with this blood Group is not avilable...')</script>";
            this.Page.Controls.Add(l1);
            GridView1.Visible = false;
            GridView2.Visible = false;

        }
    }
    protected void GridView1_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        GridView2.Visible = true;
        // Values[0] and Values[1] are read by position, so they follow the order of the grid's
        // data key names.
        b.pid = Convert.ToInt16(GridView1.DataKeys[e.NewSelectedIndex].Values[0]);
        b.pbgid = Convert.ToInt16(GridView1.DataKeys[e.NewSelectedIndex].Values[1]);
        GridView2.DataSource = d.fillbbgrid(b);
        GridView2.DataBind();

    }

    protected void GridView2_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        // Needs ViewState["hid"] from Page_Load. d.findinhp is called five times, and each call
        // must return at least one row because Rows[0] is read.
        b.phid = Convert.ToInt16(ViewState["hid"].ToString());
        Label l1 = (Label)GridView2.Rows[e.NewSelectedIndex].FindControl("Label4");
        string bankEmail = l1.Text;
        string adds = d.findinhp(b).Rows[0][0].ToString();
        string name = d.findinhp(b).Rows[0][1].ToString();
        string no = d.findinhp(b).Rows[0][2].ToString();
        string city = d.findinhp(b).Rows[0][3].ToString();
        string state = d.findinhp(b).Rows[0][4].ToString();

        TextBox t1 = (TextBox)GridView2.Rows[e.NewSelectedIndex].FindControl("TextBox1");
        // Convert.ToInt16 throws on blank or non-numeric text. This happens before the try block,
        // so that block does not catch it.
        int quantity = Convert.ToInt16(t1.Text);

        Label l2 = (Label)GridView2.Rows[e.NewSelectedIndex].FindControl("Label1");
        int available = Convert.ToInt16(l2.Text);
        Label l3 = (Label)GridView2.Rows[e.NewSelectedIndex].FindControl("Label2");
        string bloodGroup = l3.Text;
        // Asking for exactly the available amount is allowed. For example, a quantity of 5 against
        // 3 available shows the alert with 3 and sends nothing.
        if (quantity > available)
        {
            Label l10 = new Label();
            l10.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('Please Enter Value Less than availbale stock " + available + "')</script>";
            this.Page.Controls.Add(l10);
        }
        else
        {
            try
            {


                MailMessage m = new MailMessage();
                m.From = new MailAddress("sender@mail.example");
                m.Subject = "Most Urgent: Blood needed!";
                m.To.Add(new MailAddress(bankEmail));
                m.Body = "We require blood. " + "\n" +
                    " Blood Group:" + bloodGroup + " " + "\n" +
                    " Quantity :" + quantity + "\n" +
                    " Send Blood at Following Address " + "\n" +
                    " Name of Hospital:" + name + "\n" +
                    " Area:" + adds + "\n" +
                    " City:" + city + "\n" +
                    " State:" + state + "\n" +
                    " contact:" + no;
                // The parameterless SmtpClient takes its host, port and credentials from the
                // application's mail settings configuration.
                SmtpClient sc = new SmtpClient();
                sc.Send(m);
                Label l11 = new Label();
                l11.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('Mail Sent.')</script>";
                this.Page.Controls.Add(l11);
            }
            catch (Exception ex)
            {
                // Any failure while building or sending the message puts the full exception text
                // in Label3, and no success alert appears.
                Label3.Text = ex.ToString();
            }



        }

    }


}
