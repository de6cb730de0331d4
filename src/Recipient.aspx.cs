/*
 * Handles hospital login and shows any message passed in the text query string as an alert.
 * Button1_Click accepts a login only when d.loginhospital returns exactly one row, and it stores
 * that row's first column as Session["hid"]. When the row's eleventh column reads "True", it sets
 * Session["rec"] and redirects to AddPatientDetails.aspx.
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

public class Recipient : System.Web.UI.Page
{
    protected Label Label3;
    protected TextBox TextBox1;
    protected TextBox TextBox2;
    protected Button Button1;
    protected Label Label2;
    protected Label Label1;

    DAL d = new DAL();
    BAL b = new BAL();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["text"] != null)
        {
            Label l4 = new Label();
            // JavaScriptStringEncode escapes quotes and similar characters, so the query text
            // stays inside the alert's string literal.
            l4.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["text"].ToString()) + "')</script>";
            this.Page.Controls.Add(l4);

        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        b.heid = TextBox1.Text;
        b.hpass = TextBox2.Text;
        DataTable dt = d.loginhospital(b);
        if (dt.Rows.Count == 1)
        {
            string sId = d.loginhospital(b).Rows[0][0].ToString();
            Session["hid"] = sId;
            // A Boolean column's ToString yields "True" or "False", so any other text counts as
            // not approved.
            string status = d.loginhospital(b).Rows[0][10].ToString();
            if (status.Equals("True"))
            {
                Session["rec"] = 1;
                Response.Redirect("AddPatientDetails.aspx");
            }
            else
            {
                Label2.Text = "You are not approve by Admin..";
            }

        }
        else
        {
            // Zero rows and two or more rows both land here.
            Label2.Text = "Wrong User Name Or Password";
        }
    }
}
