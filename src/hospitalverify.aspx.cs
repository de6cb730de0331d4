/*
 * Admin approval page. GridView1 lists hospitals and GridView2 lists blood banks. Selecting a row
 * sets that row's approval flag to 1 by its data key, then rebinds both grids so the new state
 * shows.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

public class hospitalverify : System.Web.UI.Page
{
    protected GridView GridView1;
    protected GridView GridView2;

    DAL d = new DAL();
    BAL b = new BAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["admin"] == null)
        {
            string sTxt = "You logged Out";
            Response.Redirect("Admin.aspx?admin=" + sTxt);
        }
        if (!IsPostBack)
        {
            fillgrid();
        }
    }
    private void fillgrid()
    {
        GridView1.DataSource = d.fillhospital();
        GridView1.DataBind();
        GridView2.DataSource = d.fillbb();
        GridView2.DataBind();
    }
    protected void GridView1_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        // The returned count is ignored; selecting a row that is already approved just writes 1
        // again.
        d.approvehospital(Convert.ToInt32(GridView1.DataKeys[e.NewSelectedIndex].Value));
        fillgrid();
    }
    protected void GridView2_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        d.approvebb(Convert.ToInt32(GridView2.DataKeys[e.NewSelectedIndex].Value));
        fillgrid();
    }
}
