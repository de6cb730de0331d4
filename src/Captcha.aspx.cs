/*
 * Draws the session's captcha text in dark red bold monospace over a gray slanted line on a 130 by
 * 40 light yellow bitmap, and writes it out as the whole PNG response.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.UI;

// The captcha image of the three registration forms: draws Session["Captcha"] as a PNG.
public class Captcha : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        using (Bitmap bmp = new Bitmap(130, 40))
        using (Graphics g = Graphics.FromImage(bmp))
        using (Font font = new Font(FontFamily.GenericMonospace, 18, FontStyle.Bold))
        using (MemoryStream ms = new MemoryStream())
        {
            g.Clear(Color.LightYellow);
            g.DrawLine(Pens.Gray, 0, 30, 130, 8);
            g.DrawString(Convert.ToString(Session["Captcha"]), font, Brushes.DarkRed, 10, 6);
            bmp.Save(ms, ImageFormat.Png);
            Response.ContentType = "image/png";
            // No-store makes each load fetch a new image, drawn from whatever the session holds at
            // that moment.
            Response.Cache.SetNoStore();
            Response.BinaryWrite(ms.ToArray());
            Response.End();
        }
    }
}
