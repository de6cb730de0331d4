/*
 * Gives each test instance its own SQLite file in a temp directory and points the System.Web
 * hosting settings at src, so pages read the real configuration. Helpers fill controls, invoke
 * handlers, read alerts and redirects, and query the database directly. The hosting settings and
 * HttpContext.Current are process-wide, so parallel test runs are switched off for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs a page class in-process as its markup would: a fresh database from schema.sql, a request with a session,
// each control field made with its id, then Page_Load and a handler called by name.
public abstract class PageTest
{
    /// <summary>
    /// Goes four levels up from the test output directory, then into src/; the trailing slash lets
    /// file names be appended directly.
    /// </summary>
    public static readonly string Src = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/"));
    readonly string db;

    protected PageTest()
    {
        string dir = Path.Combine(Path.GetTempPath(), "bloodbank-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // Sets the application's physical path, virtual root and id for System.Web.
        AppDomain.CurrentDomain.SetData(".appPath", Src);
        AppDomain.CurrentDomain.SetData(".appVPath", "/");
        AppDomain.CurrentDomain.SetData(".appId", "bloodbank-tests");
        AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes"); // so Mono reads src/Web.config
        // DataDirectory is this test's own folder, so the pages' DAL, configured from Web.config,
        // writes to the same bloodbank.db that the helpers below read.
        AppDomain.CurrentDomain.SetData("DataDirectory", dir);
        db = "Data Source=" + Path.Combine(dir, "bloodbank.db");
        Sql(File.ReadAllText(Src + "App_Data/schema.sql"));
    }

    protected T Open<T>(string query = "") where T : Page, new()
    {
        HttpContext ctx = new HttpContext(new SimpleWorkerRequest("page.aspx", query, new StringWriter()));
        // Attaches a new in-process session, so tests can preset flags such as admin or rec before
        // running a handler.
        SessionStateUtility.AddHttpSessionStateToContext(ctx, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
            new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        HttpContext.Current = ctx;
        T page = new T();
        // Context, request and response each go into the first non-public Page field whose type is
        // exactly their own.
        foreach (object part in new object[] { ctx, ctx.Request, ctx.Response }) // as Page.ProcessRequest keeps them
            typeof(Page).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).First(f => f.FieldType == part.GetType()).SetValue(page, part);
        // Each control field of the page class that is still null gets a new control, with the
        // field name as its ID, added to the page. Non-control fields such as DAL and BAL are left
        // alone.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            if (typeof(Control).IsAssignableFrom(f.FieldType) && f.GetValue(page) == null)
            {
                Control c = (Control)Activator.CreateInstance(f.FieldType);
                c.ID = f.Name;
                page.Controls.Add(c);
                f.SetValue(page, c);
            }
        return page;
    }

    /// <summary>
    /// Throws NullReferenceException when the page has no field of that name.
    /// </summary>
    protected static TC Field<TC>(Page page, string name)
    {
        return (TC)page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(page);
    }

    /// <summary>
    /// Arguments alternate control id and text; an odd count fails on the last id.
    /// </summary>
    protected static void Fill(Page page, params string[] idsAndTexts)
    {
        for (int i = 0; i < idsAndTexts.Length; i += 2)
            Field<ITextControl>(page, idsAndTexts[i]).Text = idsAndTexts[i + 1];
    }

    /// <summary>
    /// Handlers are called with the page as sender; an exception inside one arrives wrapped in a
    /// TargetInvocationException.
    /// </summary>
    protected static void Run(Page page, string method, EventArgs args = null)
    {
        page.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            .Invoke(page, new object[] { page, args ?? EventArgs.Empty });
    }

    protected static string Alerts(Page page)
    {
        // Controls made by Open carry IDs, so labels without one are the script alerts a page
        // added itself.
        return string.Join("\n", page.Controls.OfType<Label>().Where(l => l.ID == null).Select(l => l.Text));
    }

    protected static string Redirected(Page page) { return page.Response.RedirectLocation ?? ""; }

    protected int Sql(string sql, params object[] values) { return (int)Db(sql, values, c => c.ExecuteNonQuery()); }

    protected string Scalar(string sql) { return Convert.ToString(Db(sql, new object[0], c => c.ExecuteScalar())); }

    object Db(string sql, object[] values, Func<SqliteCommand, object> run)
    {
        using (SqliteConnection con = new SqliteConnection(db))
        using (SqliteCommand cmd = new SqliteCommand(sql, con))
        {
            con.Open();
            for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return run(cmd);
        }
    }

    // A template column as the markup declares it: a Label bound to a field, or a TextBox (field null).
    protected static void Template(GridView grid, string id, string field)
    {
        grid.Columns.Add(new TemplateField { ItemTemplate = new Cell(id, field) });
    }

    class Cell : ITemplate
    {
        readonly string id, field;
        public Cell(string id, string field) { this.id = id; this.field = field; }
        public void InstantiateIn(Control container)
        {
            if (field == null)
            {
                container.Controls.Add(new TextBox { ID = id });
                return;
            }
            Label label = new Label { ID = id };
            // NamingContainer is the GridViewRow, so at binding time each row's Label shows its
            // own field value.
            label.DataBinding += (s, e) => label.Text = DataBinder.Eval(((GridViewRow)label.NamingContainer).DataItem, field).ToString();
            container.Controls.Add(label);
        }
    }
}
