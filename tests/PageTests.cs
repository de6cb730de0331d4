/*
 * Drives the site's pages end to end against the fresh database and, where mail is involved, a
 * local SimpleSmtpServer on port 2525. The tests cover bank and hospital registration and
 * approval, donor registration, verification and login, patient search with mail to a bank, stock
 * updates, and feedback replies. Most tests reuse one page instance across several clicks, so
 * later asserts see the controls, session and alerts left by earlier ones. Tests that start
 * mid-flow seed their rows with Sql, and results are read back with Scalar as values joined by
 * '|'.
 */
using System.Linq;
using System.Web.UI.WebControls;
using netDumbster.smtp;
using Xunit;

public class PageTests : PageTest
{
    const string Bank = "INSERT INTO BloodBank VALUES (5, 'Life Bank', 'Ravi', 1, 1, 'Area', '1111111111', 'bank@mail.test', 'pw', @p0)";

    [Fact]
    public void ContactStoresFeedback()
    {
        Contact page = Open<Contact>();
        // The three boxes map to name, email and message, in that order.
        Fill(page, "TextBox1", "Asha", "TextBox2", "asha@mail.test", "TextBox3", "Thanks");
        Run(page, "Button1_Click");
        Assert.Equal("Asha|asha@mail.test|Thanks", Scalar("SELECT fnm||'|'||feid||'|'||fmsg FROM Feedback"));
        Assert.Contains("Feedback submitted successfully", Alerts(page));
    }

    [Fact]
    public void AdminLogsInWithTheRightPasswordOnly()
    {
        Admin page = Open<Admin>();
        Fill(page, "TextBox1", "admin", "TextBox2", "wrong");
        Run(page, "Button1_Click");
        Assert.Equal("Wrong Email-Id or Password", Field<Label>(page, "Label1").Text);
        Assert.Null(page.Session["admin"]);

        // Only TextBox2 is refilled, so the second click reuses admin as the id. This test inserts
        // no admin row, so admin/admin123 comes from schema.sql.
        Fill(page, "TextBox2", "admin123");
        Run(page, "Button1_Click");
        Assert.Equal(1, page.Session["admin"]);
        Assert.EndsWith("hospitalverify.aspx", Redirected(page));
    }

    // The admin approves the first row of hospitalverify's GridView1 (hospitals) or GridView2 (blood banks).
    void Approve(string grid, string key)
    {
        hospitalverify page = Open<hospitalverify>();
        // Setting admin in the session lets Page_Load bind the grids instead of redirecting.
        page.Session["admin"] = 1;
        // Open creates bare grids, so the key name the markup would declare is set by hand.
        // Selecting row 0 then approves the first hospital or bank returned, which is the only one
        // these tests insert.
        Field<GridView>(page, grid).DataKeyNames = new[] { key };
        Run(page, "Page_Load");
        Run(page, grid + "_SelectedIndexChanging", new GridViewSelectEventArgs(0));
    }

    static string Mail(SimpleSmtpServer smtp, string to)
    {
        // Single fails unless exactly one message arrived, so a test can read only one mail
        // through this helper.
        SmtpMessage m = smtp.ReceivedEmail.Single();
        Assert.Equal(to, m.ToAddresses.Single().Address);
        return m.MessageParts[0].BodyData;
    }

    [Fact]
    public void CreateBloodBankStoresTheBankUnapprovedWithEmptyStock()
    {
        BBRegistration page = Open<BBRegistration>();
        Run(page, "Page_Load");
        // Picking state 1 and firing the change handler loads its cities: a placeholder item
        // first, then the cities in name order.
        Field<DropDownList>(page, "DropDownList1").SelectedValue = "1";
        Run(page, "DropDownList1_SelectedIndexChanged");
        DropDownList city = Field<DropDownList>(page, "DropDownList2");
        Assert.Equal(new[] { "Select City", "Mumbai", "Pune" }, city.Items.Cast<ListItem>().Select(i => i.Text));
        city.SelectedValue = "2";
        Fill(page, "TextBox1", "Life Bank", "TextBox2", "Ravi", "TextBox3", "Kothrud", "TextBox4", "9876543210",
            "TextBox5", "bank@mail.test", "TextBox6", "pw", "txtCaptchaText", "wrong");
        Run(page, "Button1_Click");
        Assert.Equal("Failure", Field<Label>(page, "lblStatus").Text);
        Assert.Equal("0", Scalar("SELECT COUNT(*) FROM BloodBank"));

        // The page keeps its captcha answer in the session, so copying that answer into the box
        // makes the second click pass.
        Fill(page, "txtCaptchaText", (string)page.Session["Captcha"]);
        Run(page, "Button1_Click");
        Assert.Equal("Life Bank|1|2|bank@mail.test|pw|0", Scalar("SELECT bnm||'|'||sid||'|'||cid||'|'||beid||'|'||bpass||'|'||status FROM BloodBank"));
        // One Stock row per blood group: 8 rows, group ids 1 to 8 summing to 36, all at 0 units.
        Assert.Equal("8|36|0", Scalar("SELECT COUNT(*)||'|'||SUM(stbgid)||'|'||SUM(stcount) FROM Stock WHERE stbbid=(SELECT bid FROM BloodBank)"));
        Assert.Contains("You can login after verified by admin", Alerts(page));

        // The same form is submitted a third time; the email is now taken, so the bank count stays
        // 1.
        Run(page, "Button1_Click");
        Assert.Contains("Email Id Already Registered", Alerts(page));
        Assert.Equal("1", Scalar("SELECT COUNT(*) FROM BloodBank"));
    }

    [Fact]
    public void BloodBankLogsInOnlyWhenApprovedByTheAdmin()
    {
        hospitalverify admin = Open<hospitalverify>();
        // Without an admin session, the approval page redirects at once.
        Run(admin, "Page_Load");
        Assert.Contains("Admin.aspx?admin=", Redirected(admin));
        Sql(Bank, 0);
        BBLogin page = Open<BBLogin>();
        Fill(page, "TextBox1", "bank@mail.test", "TextBox2", "bad");
        Run(page, "Button1_Click");
        Assert.Equal("Enter Valid Email Id and Password......", Field<Label>(page, "Label1").Text);

        Fill(page, "TextBox2", "pw");
        Run(page, "Button1_Click");
        Assert.Equal("You are not approved by Admin,Sorryyy!!!", Field<Label>(page, "Label1").Text);
        Assert.Equal("", Redirected(page));

        // After the GridView2 approval, the same login page is clicked again, and Session["stid"]
        // then holds the bank id 5 as a string.
        Approve("GridView2", "bid");
        Run(page, "Button1_Click");
        Assert.EndsWith("UStock.aspx", Redirected(page));
        Assert.Equal("5", page.Session["stid"]);
    }

    [Fact]
    public void ForgotPasswordMailsThePasswordOfARegisteredBank()
    {
        Sql(Bank, 1);
        BBForgotpassword page = Open<BBForgotpassword>();
        Fill(page, "TextBox1", "bank@mail.test");
        Run(page, "Button1_Click"); // no mail server yet
        Assert.Equal("Email could not be sent, please try again later", Field<Label>(page, "Label1").Text);
        // Once a server listens on 2525, mail from the same page arrives there, so the page sends
        // to that port.
        using (SimpleSmtpServer smtp = SimpleSmtpServer.Start(2525))
        {
            Fill(page, "TextBox1", "nobody@mail.test");
            Run(page, "Button1_Click");
            Assert.Equal("You Entered Invalid Email-Id", Field<Label>(page, "Label1").Text);
            Assert.Equal(0, smtp.ReceivedEmailCount);

            Fill(page, "TextBox1", "bank@mail.test");
            Run(page, "Button1_Click");
            Assert.Equal("Email will be send for Password", Field<Label>(page, "Label1").Text);
            Assert.Contains("Your Password :pw", Mail(smtp, "bank@mail.test"));
        }
    }

    [Fact]
    public void HospitalRegistersUnapprovedAndLogsInOnceTheAdminApproves()
    {
        RecipientReg reg = Open<RecipientReg>();
        Run(reg, "Page_Load");
        // State 2 and city 3 are ids from the seeded lookup tables, stored as sid and cid.
        Field<DropDownList>(reg, "DropDownList1").SelectedValue = "2";
        Run(reg, "DropDownList1_SelectedIndexChanged");
        Field<DropDownList>(reg, "DropDownList2").SelectedValue = "3";
        Fill(reg, "TextBox1", "City Hospital", "TextBox2", "Ring Road", "TextBox3", "Dr Shah", "TextBox4", "9876543210",
            "TextBox5", "hosp@mail.test", "TextBox6", "pw", "TextBox7", "hosp.test", "txtCaptchaText", (string)reg.Session["Captcha"]);
        Run(reg, "Button1_Click");
        Assert.Equal("City Hospital|2|3|hosp@mail.test|pw|0", Scalar("SELECT hnm||'|'||sid||'|'||cid||'|'||heid||'|'||hpass||'|'||hstatus FROM Hospital"));
        Assert.Contains("Registration Successfully done", Alerts(reg));

        Recipient login = Open<Recipient>();
        Fill(login, "TextBox1", "hosp@mail.test", "TextBox2", "bad");
        Run(login, "Button1_Click");
        Assert.Equal("Wrong User Name Or Password", Field<Label>(login, "Label2").Text);
        Fill(login, "TextBox2", "pw");
        Run(login, "Button1_Click");
        Assert.Equal("You are not approve by Admin..", Field<Label>(login, "Label2").Text);
        Assert.Equal("", Redirected(login));

        // After approval the same login page succeeds; hid 1 is the first id the fresh Hospital
        // table gives out.
        Approve("GridView1", "hid");
        Run(login, "Button1_Click");
        Assert.EndsWith("AddPatientDetails.aspx", Redirected(login));
        Assert.Equal("1", login.Session["hid"]);
    }

    [Fact]
    public void AddPatientDetailsStoresThePatientUnderTheLoggedInHospital()
    {
        AddPatientDetails page = Open<AddPatientDetails>();
        // Without the rec flag, the page sends the visitor to the hospital login.
        Run(page, "Page_Load");
        Assert.Contains("Recipient.aspx?text=", Redirected(page));

        page = Open<AddPatientDetails>();
        page.Session["rec"] = 1;
        page.Session["hid"] = "3";
        Run(page, "Page_Load");
        RadioButtonList gender = Field<RadioButtonList>(page, "RadioButtonList1");
        // Open does not parse markup, so the gender list gets its item here before one is
        // selected.
        gender.Items.Add("Male");
        gender.SelectedIndex = 0;
        Field<DropDownList>(page, "DropDownList1").SelectedValue = "7";
        Fill(page, "TextBox1", "Asha", "TextBox2", "30", "TextBox3", "Anaemia", "TextBox5", "9876543210", "TextBox4", "Urgent");
        Run(page, "Button1_Click");
        // hid 3 comes from Session["hid"], not from any form field.
        Assert.Equal("Asha|30|Male|7|Anaemia|9876543210|Urgent|3", Scalar("SELECT pnm||'|'||pag||'|'||pgn||'|'||bgid||'|'||pde||'|'||pmo||'|'||pmsg||'|'||hid FROM Patient"));
        Assert.Contains("Record inserted Successfully", Alerts(page));
    }

    [Fact]
    public void SearchBloodMailsABankWithEnoughStock()
    {
        // Hospital 3 is in state 1 and city 1, which the mail later names as Maharashtra and
        // Mumbai.
        Sql("INSERT INTO Hospital VALUES (3, 'City Hospital', 'Ring Road', 1, 1, 'Dr Shah', '9876543210', 'hosp@mail.test', 'pw', 'hosp.test', 1)");
        // Patients 4 and 6 need blood groups 1 and 2. Bank 7 holds 9 units of group 1 but is
        // unapproved, so it must not be offered.
        Sql("INSERT INTO Patient (pid, bgid, hid) VALUES (4, 1, 3), (6, 2, 3)");
        Sql(Bank, 1);
        Sql("INSERT INTO BloodBank (bid, beid, status) VALUES (7, 'new@mail.test', 0)");
        Sql("INSERT INTO Stock VALUES (5, 1, 5), (5, 2, 8), (7, 1, 9)");
        using (SimpleSmtpServer smtp = SimpleSmtpServer.Start(2525))
        {
            PatientDetails page = Open<PatientDetails>();
            page.Session["rec"] = 1;
            page.Session["hid"] = "3";
            GridView patients = Field<GridView>(page, "GridView1"), banks = Field<GridView>(page, "GridView2");
            patients.DataKeyNames = new[] { "pid", "bgid" };
            // These template columns stand in for GridView2's markup columns. They give each row
            // the email, stock and group labels and the quantity box that the page reads.
            Template(banks, "Label4", "beid");
            Template(banks, "Label1", "stcount");
            Template(banks, "Label2", "Blood_Group");
            Template(banks, "TextBox1", null);
            Run(page, "Page_Load");
            Field<DropDownList>(page, "DropDownList1").SelectedValue = "1";
            Run(page, "Button2_Click");
            // Only patient 4 has group 1; SQLite returns integers as Int64, hence 4L.
            Assert.Equal(4L, patients.DataKeys.Cast<DataKey>().Single().Values[0]);

            Run(page, "GridView1_SelectedIndexChanging", new GridViewSelectEventArgs(0));
            // Selecting the patient lists the banks for its group. Bank 7 is dropped by its
            // status, leaving bank 5 alone.
            Assert.Equal("bank@mail.test", ((Label)banks.Rows.Cast<GridViewRow>().Single().FindControl("Label4")).Text);

            TextBox quantity = (TextBox)banks.Rows[0].FindControl("TextBox1");
            quantity.Text = "6";
            Run(page, "GridView2_SelectedIndexChanging", new GridViewSelectEventArgs(0));
            // Asking for 6 units when 5 are in stock is refused with the available count, and
            // nothing is sent.
            Assert.Contains("Please Enter Value Less than availbale stock 5", Alerts(page));
            Assert.Equal(0, smtp.ReceivedEmailCount);

            // 5 equals the stock and is accepted. The mail shows group 1 as A+ and carries the
            // hospital's address from findinhp.
            quantity.Text = "5";
            Run(page, "GridView2_SelectedIndexChanging", new GridViewSelectEventArgs(0));
            string body = Mail(smtp, "bank@mail.test");
            foreach (string line in new[] { "Blood Group:A+", "Quantity :5", "Name of Hospital:City Hospital", "Area:Ring Road", "City:Mumbai", "State:Maharashtra", "contact:9876543210" })
                Assert.Contains(line, body);
            Assert.Contains("Mail Sent.", Alerts(page));
        }
    }

    [Fact]
    public void DonorRegistrationMailsTheVerificationLinkWithTheNewId()
    {
        Sql("INSERT INTO Donor (did, deid) VALUES (8, 'other@mail.test')");
        donor_reg page = Open<donor_reg>();
        Run(page, "Page_Load");
        RadioButtonList gender = Field<RadioButtonList>(page, "RadioButtonList1");
        gender.Items.Add("Female");
        gender.SelectedIndex = 0;
        Field<DropDownList>(page, "DropDownList4").SelectedValue = "3";
        Field<DropDownList>(page, "DropDownList5").SelectedValue = "3";
        Run(page, "DropDownList5_SelectedIndexChanged");
        Field<DropDownList>(page, "DropDownList6").SelectedValue = "5";
        Fill(page, "TextBox1", "Meera", "TextBox8", "1990-05-01", "TextBox4", "Indiranagar", "TextBox5", "9876543210",
            "TextBox6", "late@mail.test", "TextBox7", "pw", "txtCaptchaText", (string)page.Session["Captcha"]);
        Run(page, "Button1_Click1"); // no mail server yet
        Assert.Contains("Verification mail could not be sent", Alerts(page));
        using (SimpleSmtpServer smtp = SimpleSmtpServer.Start(2525))
        {
            // The failed-mail attempt still stored its donor as id 9, after the seeded 8. That is
            // why meera gets 10, and why this second try needs a new email.
            Fill(page, "TextBox6", "meera@mail.test");
            Run(page, "Button1_Click1");
            Assert.Equal("10|Meera|Female|3|3|5|pw|0", Scalar("SELECT did||'|'||dnm||'|'||dgn||'|'||bgid||'|'||sid||'|'||cid||'|'||dpss||'|'||verified FROM Donor WHERE deid='meera@mail.test'"));
            Assert.Contains("href='http://127.0.0.1/Verification.aspx?id=10'", Mail(smtp, "meera@mail.test")); // the server the request came to
            Assert.Contains("Verification Link Is sent", Alerts(page));
        }
    }

    [Fact]
    public void DonorMarksARequestFromABloodBankDone()
    {
        Sql(Bank, 1);
        // Mail rows are mid, bid, did, mstatus: requests 7 and 8 from bank 5 go to donors 2 and 3.
        Sql("INSERT INTO Mail VALUES (7, 5, 2, 0), (8, 5, 3, 0)");
        RequestFromBloodBank page = Open<RequestFromBloodBank>();
        page.Session["Donor"] = 1;
        page.Session["stid"] = "2";
        GridView grid = Field<GridView>(page, "GridView1");
        grid.DataKeyNames = new[] { "mid" };
        Run(page, "Page_Load");
        // Session stid 2 is the donor id, so only request 7 is listed.
        Assert.Equal(7L, grid.DataKeys.Cast<DataKey>().Single().Value);

        Run(page, "GridView1_RowEditing", new GridViewEditEventArgs(0));
        // Editing and then updating row 0 sets mstatus for mid 7 only. mid 8 stays 0, so reading
        // them in mid order gives 1|0.
        Run(page, "GridView1_RowUpdating", new GridViewUpdateEventArgs(0));
        Assert.Equal("1|0", Scalar("SELECT group_concat(mstatus, '|') FROM (SELECT mstatus FROM Mail ORDER BY mid)"));
        Assert.Contains("Record Updated..", Alerts(page));
    }

    [Fact]
    public void ViewFBMailsTheReplyToTheFeedbacksEmail()
    {
        Sql("INSERT INTO Feedback (fnm, feid, fmsg) VALUES ('Asha', 'asha@mail.test', 'Open on Sunday?')");
        using (SimpleSmtpServer smtp = SimpleSmtpServer.Start(2525))
        {
            ViewFB page = Open<ViewFB>();
            GridView grid = Field<GridView>(page, "GridView1");
            // Label2 carries the feedback's email and TextBox1 the reply, as the page's grid
            // columns would.
            Template(grid, "Label2", "feid");
            Template(grid, "TextBox1", null);
            Run(page, "Page_Load");
            ((TextBox)grid.Rows.Cast<GridViewRow>().Single().FindControl("TextBox1")).Text = "Yes, all day.";
            // Selecting the row mails the typed reply to the email shown in that row.
            Run(page, "GridView1_SelectedIndexChanging", new GridViewSelectEventArgs(0));
            Assert.Contains("Yes, all day.", Mail(smtp, "asha@mail.test"));
            Assert.Contains("Done with Reply", Alerts(page));
        }
    }

    [Fact]
    public void SavedStockIsWhatSearchBloodLists()
    {
        UStock page = Open<UStock>();
        Run(page, "Page_Load");
        Assert.Contains("BBLogin.aspx?text=", Redirected(page));

        Sql(Bank, 1);
        // Bank 5 holds groups 1 and 3 at 0 units. fillstock orders by group id, so row 1 is group
        // 3.
        Sql("INSERT INTO Stock VALUES (5, 1, 0), (5, 3, 0)");
        page = Open<UStock>();
        page.Session["bb"] = 1;
        page.Session["stid"] = "5";
        GridView grid = Field<GridView>(page, "GridView1");
        grid.DataKeyNames = new[] { "stbgid" };
        Template(grid, "TextBox1", null);
        Run(page, "Page_Load");
        ((TextBox)grid.Rows[1].FindControl("TextBox1")).Text = "12";
        Run(page, "GridView1_SelectedIndexChanging", new GridViewSelectEventArgs(1));
        // fillbbgrid, the search query, sees the saved 12 for group 3, while group 1 stays at 0.
        Assert.Equal("12", new DAL().fillbbgrid(new BAL { pbgid = 3 }).Rows[0]["stcount"].ToString());
        Assert.Equal("0", Scalar("SELECT SUM(stcount) FROM Stock WHERE stbgid=1"));
    }

    [Fact]
    public void DonorLogsInOnceVerified()
    {
        Sql("INSERT INTO Donor (did, deid, dpss, verified) VALUES (4, 'meera@mail.test', 'pw', 0)");
        Donor login = Open<Donor>();
        Fill(login, "TextBox1", "meera@mail.test", "TextBox2", "pw");
        Run(login, "Button1_Click");
        Assert.StartsWith("Click the link in the verification mail", Field<Label>(login, "Label1").Text);
        Assert.Null(login.Session["Donor"]);

        // The link's id parameter is the donor id, 4 here.
        Verification verify = Open<Verification>("id=4");
        Run(verify, "Page_Load");
        Assert.StartsWith("Your account is verified", Field<Label>(verify, "Label1").Text);
        // The same login page, clicked again after verification, now redirects and stores did 4 as
        // stid.
        Run(login, "Button1_Click");
        Assert.EndsWith("RequestFromBloodBank.aspx", Redirected(login));
        Assert.Equal("4", login.Session["stid"]);
    }
}
