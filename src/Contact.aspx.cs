/*
 * Feedback form. Name, email and message go through BAL to DAL.insertfback, and a success alert is
 * added only when a row was inserted.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Contact : System.Web.UI.Page
{
    DAL d = new DAL();
    BAL b = new BAL();
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        b.fnm = TextBox1.Text;
        b.feid = TextBox2.Text;
        b.fmsg = TextBox3.Text;
        int i = d.insertfback(b);
        if (i > 0)
        {
            Label l = new Label();
            l.Text = "<script language='javascript'>" + System.Environment.NewLine + "window.alert('Feedback submitted successfully..')</script>";
            this.Page.Controls.Add(l);
        }
        // The boxes are cleared after both outcomes; with zero rows inserted, no alert appears.
        clear();
    }
    protected void clear()
    {
        TextBox1.Text = "";
        TextBox2.Text = "";
        TextBox3.Text = "";
    }
}
