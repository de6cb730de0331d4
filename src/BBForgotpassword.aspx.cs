/*
 * Recovers a password. The typed id goes through BAL to DAL.checkeid, and when a row comes back,
 * that row's stored address and password are emailed. The mail goes through an SmtpClient built
 * with its default constructor, so its host settings come from the application configuration.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using System.Net;

public partial class BBForgotpassword : System.Web.UI.Page
{
    DAL d = new DAL();
    BAL b = new BAL();
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        b.chkid = TextBox1.Text;
        int count = d.checkeid(b).Rows.Count;
        if (count > 0)
        {
            Label1.Text = "Email will be send for Password";
            // Values are read by position from the first row: index 7 becomes the recipient
            // address and index 8 the text mailed.
            string em = d.checkeid(b).Rows[0][7].ToString();
            string pass = d.checkeid(b).Rows[0][8].ToString();
            try
            {
                MailMessage mm = new MailMessage();
                mm.From = new MailAddress("recovery.sender@mail.example");
                mm.Subject = "Password Recovery";
                mm.To.Add(new MailAddress(em));
                mm.Body = "Your Password :" + pass + "\n Avoid Mail If you did not Requested Password";
                SmtpClient smtp = new SmtpClient();
                smtp.Send(mm);
            }
            catch (Exception ex)
            {
                // A send failure replaces the status text set above, but the field is still
                // cleared afterwards.
                Label1.Text = "Email could not be sent, please try again later";
            }

            clear();
        }
        else
        {
            Label1.Text = "You Entered Invalid Email-Id";
        }
    }
    protected void clear()
    {
        TextBox1.Text = "";
    }
}
