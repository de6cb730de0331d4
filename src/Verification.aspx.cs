/*
 * Sets the verified flag of the donor whose id arrives in the query string, and reports whether
 * any row changed.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

public class Verification : System.Web.UI.Page
{
    protected Label Label1;

    DAL d = new DAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing id converts to 0.
        if (d.verifydonor(Convert.ToInt32(Request.QueryString["id"])) > 0)
        {
            Label1.Text = "Your account is verified. You can login now.";
        }
        else
        {
            Label1.Text = "Invalid verification link.";
        }
    }
}
