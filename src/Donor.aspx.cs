/*
 * Donor login page. A message passed as "text" in the query string is shown as a browser alert.
 * The button lets a donor in only when exactly one row matches the email and password and that row
 * is verified; it then stores the donor id in the session and redirects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class Donor : System.Web.UI.Page
{
    protected TextBox TextBox1;
    protected TextBox TextBox2;
    protected Button Button1;
    protected Label Label1;

    DAL d = new DAL();
    BAL b = new BAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["text"] != null)
        {
            Label l = new Label();
            // JavaScriptStringEncode escapes quotes and backslashes, so the text stays inside the
            // single-quoted alert argument.
            l.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('" +
                   HttpUtility.JavaScriptStringEncode(Request.QueryString["text"].ToString()) + "')</script>";
            this.Page.Controls.Add(l);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        b.deid = TextBox1.Text;
        b.dpss = TextBox2.Text;
        DataTable dt = d.logindonor(b);
        if (dt.Rows.Count == 1)
        {
            // Index 11 is the twelfth column of SELECT * FROM Donor, read as the verified flag;
            // the check passes only when its text is "True", as a boolean prints.
            if (dt.Rows[0][11].ToString().Equals("True"))
            {
                Session["Donor"] = 1;
                Session["stid"] = dt.Rows[0][0].ToString();
                Response.Redirect("RequestFromBloodBank.aspx");
            }
            else
            {
                Label1.Text = "Click the link in the verification mail first..";
            }
        }
        else
        {
            Label1.Text = "Enter Valid Email Id and Password......";
        }
    }
}
