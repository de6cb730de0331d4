/*
 * Stock editor for a logged-in blood bank. The bank id from Session["stid"] is kept in ViewState
 * and is used both to list that bank's stock and to save the count typed into a row's TextBox1
 * when that row is selected.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

public class UStock : System.Web.UI.Page
{
    protected GridView GridView1;

    DAL d = new DAL();
    BAL b = new BAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["bb"] == null)
        {
            string sTxt = "You logged Out";
            Response.Redirect("BBLogin.aspx?text=" + sTxt);
        }
        if (Session["stid"] != null)
        {
            // Convert.ToInt16 throws for an id above 32767.
            ViewState["id"] = Convert.ToInt16(Session["stid"].ToString());
        }
        if (!IsPostBack)
        {
            fillgrid();
        }
    }
    private void fillgrid()
    {
        GridView1.DataSource = d.fillstock(Convert.ToInt16(ViewState["id"]));
        GridView1.DataBind();
    }
    protected void GridView1_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        TextBox t1 = (TextBox)GridView1.Rows[e.NewSelectedIndex].FindControl("TextBox1");
        b.stbbid = Convert.ToInt16(ViewState["id"]);
        b.stbgid = Convert.ToInt16(GridView1.DataKeys[e.NewSelectedIndex].Value);
        // An empty or non-numeric box throws here, before any update runs.
        b.stcount = Convert.ToInt16(t1.Text);
        if (d.updatestock(b) > 0)
        {
            Label l1 = new Label();
            l1.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('Stock Updated..')</script>";
            this.Page.Controls.Add(l1);
        }
        fillgrid();
    }
}
