/*
 * Lists requests for the user whose id is in Session["stid"] and lets that user mark one as
 * handled. Page_Load redirects to Donor.aspx when Session["Donor"] is missing, copies the id into
 * ViewState, and binds the grid from d.fillmail on the first request. The edit and update events
 * rebind through the same fillgrid.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public class RequestFromBloodBank : System.Web.UI.Page
{
    protected GridView GridView1;

    DAL d = new DAL();
    BAL b = new BAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Donor"] == null)
        {
            string sTxt = "You logged Out";
            // Response.Redirect ends the response here, so the rest of Page_Load is skipped.
            Response.Redirect("Donor.aspx?text=" + sTxt);
        }
        if (Session["stid"] != null)
        {
            int did = Convert.ToInt16(Session["stid"].ToString());
            ViewState["id"] = did;
        }
        if (IsPostBack == false)
        {
            fillgrid();
        }
    }

    private void fillgrid()
    {
        // Requires ViewState["id"] from Page_Load. d.fillmail runs twice, once to count rows and
        // once to bind. With zero rows the grid is not rebound and an alert is shown.
        b.did = Convert.ToInt16(ViewState["id"].ToString());
        if (d.fillmail(b).Rows.Count > 0)
        {
            GridView1.DataSource = d.fillmail(b);
            GridView1.DataBind();
        }
        else
        {
            Label l1 = new Label();
            l1.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('No Request from any Blood Bank...')</script>";
            this.Page.Controls.Add(l1);
        }
    }
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // Setting EditIndex alone doesn't redraw the row in edit mode, so the grid must be bound
        // again.
        GridView1.EditIndex = e.NewEditIndex;
        fillgrid();
    }
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        b.mid = Convert.ToInt16(GridView1.DataKeys[e.RowIndex].Value);
        // The row's data key becomes b.mid, and this handler always passes mstatus as true.
        b.mstatus = true;
        int rows = d.updatemail(b);
        if (rows > 0)
        {
            Label l2 = new Label();
            l2.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('Record Updated..')</script>";
            this.Page.Controls.Add(l2);
        }
        // Setting EditIndex to -1 before rebinding returns every row to read-only display.
        GridView1.EditIndex = -1;
        fillgrid();
    }
}
