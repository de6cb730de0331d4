/*
 * Gives each query of the site its own public method. fill runs a SELECT into a DataTable, and
 * exec runs an INSERT or UPDATE and returns the affected row count. Both go through command, which
 * binds the arguments in order as @p0, @p1 and so on. Each call opens its own connection from the
 * "bloodbank" connection string and disposes it before returning, so calls share no state.
 * Approval and verification flags are written as 0 on insert, and the search stock queries list
 * only banks whose status is 1.
 */
using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

// Data access for every page: SQLite through Mono.Data.Sqlite, every value a parameter (@p0, @p1, ...).
public class DAL
{
    string cs = ConfigurationManager.ConnectionStrings["bloodbank"].ConnectionString;

    SqliteCommand command(SqliteConnection con, string sql, object[] values)
    {
        SqliteCommand cmd = new SqliteCommand(sql, con);
        for (int i = 0; i < values.Length; i++)
            cmd.Parameters.AddWithValue("@p" + i, values[i]);
        return cmd;
    }

    /// <summary>
    /// The data adapter opens the closed connection for Fill and closes it again, so no explicit
    /// Open is needed; a query matching nothing gives a table with columns but no rows.
    /// </summary>
    DataTable fill(string sql, params object[] values)
    {
        DataTable dt = new DataTable();
        using (SqliteConnection con = new SqliteConnection(cs))
            new SqliteDataAdapter(command(con, sql, values)).Fill(dt);
        return dt;
    }

    /// <summary>
    /// Returns ExecuteNonQuery's count of rows inserted or updated; an UPDATE whose WHERE matches
    /// nothing returns 0, which callers such as UStock and Verification test with &gt; 0.
    /// </summary>
    int exec(string sql, params object[] values)
    {
        using (SqliteConnection con = new SqliteConnection(cs))
        {
            con.Open();
            return command(con, sql, values).ExecuteNonQuery();
        }
    }

    public DataTable selectbg() { return fill("SELECT bgid, Blood_Group FROM BloodGroup ORDER BY bgid"); }
    public DataTable selectstate() { return fill("SELECT sid, SName FROM State ORDER BY SName"); }
    public DataTable fillcity(int sid) { return fill("SELECT cid, CName FROM City WHERE sid=@p0 ORDER BY CName", sid); }

    public DataTable loginadmin(BAL b) { return fill("SELECT * FROM Admin WHERE adid=@p0 AND adpass=@p1", b.adid, b.adpass); }

    /// <summary>
    /// Counts banks already using this email; 0 means the address is free to register.
    /// </summary>
    public int findemailbb(BAL b) { return fill("SELECT bid FROM BloodBank WHERE beid=@p0", b.beid).Rows.Count; }
    public int insertbb(BAL b)
    {
        // status is written as 0, so a new bank stays out of fillbbgrid and fillallstock until
        // approvebb sets it to 1.
        return exec("INSERT INTO BloodBank (bnm, bcnm, sid, cid, barea, bno, beid, bpass, status) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, 0)",
            b.bnm, b.bcnm, b.bsid, b.bcid, b.barea, b.bno, b.beid, b.bpass);
    }
    /// <summary>
    /// Rows[0] is read unchecked, so this throws when no bank has the email; it only works after
    /// insertbb has stored the row.
    /// </summary>
    public int findbbid(BAL b) { return Convert.ToInt32(fill("SELECT bid FROM BloodBank WHERE beid=@p0", b.beid).Rows[0][0]); }
    /// <summary>
    /// No column list is given, so the values must follow Stock's column order: bank id, blood
    /// group id, count.
    /// </summary>
    public int firstupdate(BAL b) { return exec("INSERT INTO Stock VALUES (@p0, @p1, @p2)", b.stbbid, b.stbgid, b.stcount); }
    public DataTable loginbb(BAL b) { return fill("SELECT * FROM BloodBank WHERE beid=@p0 AND bpass=@p1", b.beid, b.bpass); }
    /// <summary>
    /// Matches on chkid, not on beid.
    /// </summary>
    public DataTable checkeid(BAL b) { return fill("SELECT * FROM BloodBank WHERE beid=@p0", b.chkid); }

    public int findemailh(BAL b) { return fill("SELECT hid FROM Hospital WHERE heid=@p0", b.heid).Rows.Count; }
    public int insertdata1(BAL b)
    {
        return exec("INSERT INTO Hospital (hnm, hadd, sid, cid, hcnm, hno, heid, hpass, hweb, hstatus) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, 0)",
            b.hnm, b.hadd, b.hsid, b.hcid, b.hcnm, b.hno, b.heid, b.hpass, b.hweb);
    }
    public DataTable loginhospital(BAL b) { return fill("SELECT * FROM Hospital WHERE heid=@p0 AND hpass=@p1", b.heid, b.hpass); }
    public DataTable findinhp(BAL b)
    {
        // The hospital id comes from phid, and the hospital row is joined to its city and state
        // names; an unknown id yields an empty table.
        return fill("SELECT h.hadd, h.hnm, h.hno, c.CName, s.SName FROM Hospital h JOIN City c ON c.cid=h.cid JOIN State s ON s.sid=h.sid WHERE h.hid=@p0", b.phid);
    }

    public int insertdata2(BAL b)
    {
        return exec("INSERT INTO Patient (pnm, pag, pgn, bgid, pde, pmo, pmsg, hid) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
            b.pnm, b.pag, b.pgn, b.pbgid, b.pde, b.pmo, b.pmsg, b.phid);
    }
    public DataTable fillpgrid(BAL b)
    {
        // Lists every patient of the given blood group. pid and bgid keep their own names because
        // the patient grid uses them as data keys.
        return fill("SELECT p.pid, p.pnm AS Name, p.pag AS Age, p.pgn AS Gender, p.bgid, g.Blood_Group, p.pde AS Disease, p.pmsg AS Message FROM Patient p JOIN BloodGroup g ON g.bgid=p.bgid WHERE p.bgid=@p0", b.pbgid);
    }
    public DataTable fillbbgrid(BAL b)
    {
        // Only approved banks (status=1) appear, and a stock row with 0 units is still listed.
        return fill("SELECT k.bnm, k.beid, s.stcount, g.Blood_Group FROM Stock s JOIN BloodBank k ON k.bid=s.stbbid JOIN BloodGroup g ON g.bgid=s.stbgid WHERE k.status=1 AND s.stbgid=@p0", b.pbgid);
    }

    public int findemail(BAL b) { return fill("SELECT did FROM Donor WHERE deid=@p0", b.deid).Rows.Count; }
    public int insertdata(BAL b)
    {
        // verified is written as 0, and the donor login refuses entry until verifydonor sets it to
        // 1.
        return exec("INSERT INTO Donor (dnm, dgn, dbd, bgid, sid, cid, darea, dmo, deid, dpss, verified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, 0)",
            b.dnm, b.dgn, b.dbd, b.dbgid, b.dsid, b.dcid, b.darea, b.dmo, b.deid, b.dpss);
    }
    public DataTable findverifyid(string email) { return fill("SELECT did FROM Donor WHERE deid=@p0", email); }

    public int insertfback(BAL b) { return exec("INSERT INTO Feedback (fnm, feid, fmsg) VALUES (@p0, @p1, @p2)", b.fnm, b.feid, b.fmsg); }
    /// <summary>
    /// Newest feedback first, by descending fid.
    /// </summary>
    public DataTable fillfb() { return fill("SELECT fnm, feid, fmsg FROM Feedback ORDER BY fid DESC"); }

    public DataTable fillmail(BAL b)
    {
        // Lists the requests sent to donor b.did, with the requesting bank's name, email and
        // phone.
        return fill("SELECT m.mid, k.bnm AS BloodBank, k.beid AS Email, k.bno AS Contact, m.mstatus FROM Mail m JOIN BloodBank k ON k.bid=m.bid WHERE m.did=@p0", b.did);
    }
    public int updatemail(BAL b) { return exec("UPDATE Mail SET mstatus=@p0 WHERE mid=@p1", b.mstatus, b.mid); }

    public DataTable fillhospital() { return fill("SELECT hid, hnm, heid, hno, hstatus FROM Hospital"); }
    public DataTable fillbb() { return fill("SELECT bid, bnm, beid, bno, status FROM BloodBank"); }
    public int approvehospital(int hid) { return exec("UPDATE Hospital SET hstatus=1 WHERE hid=@p0", hid); }
    public int approvebb(int bid) { return exec("UPDATE BloodBank SET status=1 WHERE bid=@p0", bid); }
    public DataTable fillstock(int bid)
    {
        return fill("SELECT s.stbgid, g.Blood_Group, s.stcount FROM Stock s JOIN BloodGroup g ON g.bgid=s.stbgid WHERE s.stbbid=@p0 ORDER BY s.stbgid", bid);
    }
    /// <summary>
    /// Keyed by bank and blood group together. This only updates, so a pair without a Stock row
    /// gives 0.
    /// </summary>
    public int updatestock(BAL b) { return exec("UPDATE Stock SET stcount=@p0 WHERE stbbid=@p1 AND stbgid=@p2", b.stcount, b.stbbid, b.stbgid); }
    public DataTable fillallstock()
    {
        // Only approved banks, sorted by bank name and then by blood group id.
        return fill("SELECT k.bnm AS BloodBank, c.CName AS City, g.Blood_Group, s.stcount AS Units FROM Stock s JOIN BloodBank k ON k.bid=s.stbbid JOIN City c ON c.cid=k.cid JOIN BloodGroup g ON g.bgid=s.stbgid WHERE k.status=1 ORDER BY k.bnm, s.stbgid");
    }
    public DataTable logindonor(BAL b) { return fill("SELECT * FROM Donor WHERE deid=@p0 AND dpss=@p1", b.deid, b.dpss); }
    /// <summary>
    /// An id with no donor row updates nothing and returns 0.
    /// </summary>
    public int verifydonor(int did) { return exec("UPDATE Donor SET verified=1 WHERE did=@p0", did); }
}
