/*
 * Admin sign-in page. On load, any "admin" query-string value is shown as a browser alert. On
 * submit, the typed id and password go through BAL to DAL.loginadmin.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

public partial class Admin : System.Web.UI.Page
{
    BAL b = new BAL();
    DAL d = new DAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["admin"] != null)
        {
            Label l = new Label();
            l.Text = "<script language='javascript'>" + System.Environment.NewLine + "window.alert('" +
                     HttpUtility.JavaScriptStringEncode(Request.QueryString["admin"].ToString()) + "')</script>";
            this.Page.Controls.Add(l);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        b.adid = TextBox1.Text;
        b.adpass = TextBox2.Text;
        DataTable dt = d.loginadmin(b);
        // Any returned row counts as success. The session flag is set before Response.Redirect,
        // since that redirect ends the response and no later line would run.
        if (dt.Rows.Count > 0)
        {
            Session["admin"] = 1;
            Response.Redirect("hospitalverify.aspx");
        }
        else
        {
            Label1.Text = "Wrong Email-Id or Password";
        }
    }
}
