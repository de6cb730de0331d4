/*
 * Launches start.sh with bash from the folder above PageTest.Src, polls Home.aspx until it answers
 * OK, then requests each .aspx file found in PageTest.Src and checks its status and body.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

// Starts the site as the README does (./start.sh) and requests every page; stops it again.
public class SiteTest
{
    static HttpWebResponse Get(string page)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://localhost:49472/LSSFinal/" + page);
        // Redirects are not followed, so a 302 reaches the assertion.
        request.AllowAutoRedirect = false;
        // Error statuses throw WebException; returning its attached response lets the test assert
        // on it, while failures with no response still throw.
        try { return (HttpWebResponse)request.GetResponse(); }
        catch (WebException e) when (e.Response != null) { return (HttpWebResponse)e.Response; }
    }

    [Fact]
    public void EveryPageOpens()
    {
        Process site = Process.Start(new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = PageTest.Src + "..", UseShellExecute = false });
        try
        {
            // At most 180 one-second tries; if none succeeds the loop just ends and the page
            // checks run anyway.
            for (int i = 0; i < 180; i++, Thread.Sleep(1000)) // until Mono answers, not only nginx (502)
                try { using (HttpWebResponse home = Get("Home.aspx")) if (home.StatusCode == HttpStatusCode.OK) break; }
                catch (WebException) { }
            foreach (string file in Directory.GetFiles(PageTest.Src, "*.aspx"))
                using (HttpWebResponse response = Get(Path.GetFileName(file)))
                {
                    string body = new StreamReader(response.GetResponseStream()).ReadToEnd();
                    Assert.True((int)response.StatusCode == 200 || (int)response.StatusCode == 302, file + ": " + response.StatusCode + "\n" + body);
                    Assert.DoesNotContain("Server Error", body);
                }
        }
        finally
        {
            // Sends SIGTERM through the kill command, then waits up to 30 seconds for start.sh to
            // exit.
            Process.Start("kill", "-TERM " + site.Id).WaitForExit();
            site.WaitForExit(30000);
        }
    }
}
