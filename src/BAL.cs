using System;

// The values the pages hand to DAL: admin, feedback, blood bank and stock, hospital, patient, donor, donor request.
public class BAL
{
    public string adid, adpass, chkid;
    public string fnm, feid, fmsg;
    public string bnm, bcnm, barea, bno, beid, bpass;
    public int bsid, bcid, stcount, stbgid, stbbid;
    public bool status;
    public string hnm, hadd, hcnm, hno, heid, hpass, hweb;
    public int hsid, hcid;
    public bool hstatus;
    public string pnm, pag, pgn, pde, pmo, pmsg;
    public int pbgid, phid, pid;
    public string dnm, dgn, darea, dmo, deid, dpss;
    public DateTime dbd;
    public int dbgid, dsid, dcid, did;
    public int mid;
    public bool mstatus;
}
