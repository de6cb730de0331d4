/*
 * Blood bank sign-in. On load, a "text" query-string value may be alerted. On submit, DAL.loginbb
 * runs, its first column is stored as Session["stid"], and access is granted only when the
 * account's approval column reads True.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

public partial class BBLogin : System.Web.UI.Page
{
    BAL b = new BAL();
    DAL d = new DAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["text"] != null)
        {
            Label l = new Label();
            l.Text = "<script language='javascript'>" + System.Environment.NewLine + "window.alert('" +
                   HttpUtility.JavaScriptStringEncode(Request.QueryString["text"].ToString()) + "')</script>";
            this.Page.Controls.Add(l);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        b.beid = TextBox1.Text;
        b.bpass = TextBox2.Text;
        int i = d.loginbb(b).Rows.Count;
        // Exactly one row is required; zero or several rows fall through to the
        // invalid-credentials message.
        if (i == 1)
        {
            string uid = d.loginbb(b).Rows[0][0].ToString();
            Session["stid"] = uid;
            // Column 9 is compared as text to "True", which is how a boolean DataTable value
            // converts with ToString. Any other value leaves Session["bb"] unset, although
            // Session["stid"] was already stored.
            if (d.loginbb(b).Rows[0][9].ToString().Equals("True"))
            {
                Session["bb"] = 1;

                Response.Redirect("~/UStock.aspx");
            }
            else
            {
                Label1.Text = "You are not approved by Admin,Sorryyy!!!";
            }
        }


        else
        {
            Label1.Text = "Enter Valid Email Id and Password......";
        }
    }
}
