/*
 * Shows entries from d.fillfb in a grid and emails a reply typed into a row. Selecting a row reads
 * the reply from that row's TextBox1 and the recipient from its Label2. It sends the reply with
 * the subject "Re: " through an SmtpClient configured by the application's mail settings. It then
 * shows either an alert or the exception text in Label4.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Net;
using System.Net.Mail;

public class ViewFB : System.Web.UI.Page
{
    protected GridView GridView1;
    protected Label Label4;

    DAL d = new DAL();
    BAL b = new BAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request keeps the typed reply text across postbacks, because
        // rebinding would recreate the row controls.
        if (!IsPostBack)
        {
            readfb();
        }
    }
    private void readfb()
    {
        GridView1.DataSource = d.fillfb();
        GridView1.DataBind();
    }

    protected void GridView1_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {

        TextBox t1 = (TextBox)GridView1.Rows[e.NewSelectedIndex].FindControl("TextBox1");
        string reply = t1.Text;
        Label l1 = (Label)GridView1.Rows[e.NewSelectedIndex].FindControl("Label2");
        string sEmailTo = l1.Text;
        try
        {


            MailMessage m1 = new MailMessage();
            m1.From = new MailAddress("feedback@mail.example");
            m1.Subject = "Re: ";
            m1.To.Add(new MailAddress(sEmailTo));
            m1.Body = reply;
            SmtpClient sc = new SmtpClient();
            sc.Send(m1);
            Label l2 = new Label();
            l2.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('Done with Reply')</script>";
            this.Page.Controls.Add(l2);
        }
        catch (Exception ex)
        {
            // Any failure in the address or the send shows the full exception text here instead of
            // the alert.
            Label4.Text = ex.ToString();
        }

    }

}
