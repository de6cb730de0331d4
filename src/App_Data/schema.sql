-- Blood bank database (SQLite). Columns keep the order in which the pages read rows by index.
CREATE TABLE State (sid INTEGER PRIMARY KEY, SName TEXT);
CREATE TABLE City (cid INTEGER PRIMARY KEY, CName TEXT, sid INT);
CREATE TABLE BloodGroup (bgid INTEGER PRIMARY KEY, Blood_Group TEXT);
CREATE TABLE Admin (adid TEXT, adpass TEXT);
CREATE TABLE BloodBank (bid INTEGER PRIMARY KEY, bnm TEXT, bcnm TEXT, sid INT, cid INT, barea TEXT, bno TEXT,
  beid TEXT, bpass TEXT, status bit);
CREATE TABLE Stock (stbbid INT, stbgid INT, stcount INT);
CREATE TABLE Hospital (hid INTEGER PRIMARY KEY, hnm TEXT, hadd TEXT, sid INT, cid INT, hcnm TEXT, hno TEXT,
  heid TEXT, hpass TEXT, hweb TEXT, hstatus bit);
CREATE TABLE Patient (pid INTEGER PRIMARY KEY, pnm TEXT, pag TEXT, pgn TEXT, bgid INT, pde TEXT, pmo TEXT,
  pmsg TEXT, hid INT);
CREATE TABLE Donor (did INTEGER PRIMARY KEY, dnm TEXT, dgn TEXT, dbd datetime, bgid INT, sid INT, cid INT,
  darea TEXT, dmo TEXT, deid TEXT, dpss TEXT, verified bit);
CREATE TABLE Feedback (fid INTEGER PRIMARY KEY, fnm TEXT, feid TEXT, fmsg TEXT);
CREATE TABLE Mail (mid INTEGER PRIMARY KEY, bid INT, did INT, mstatus bit);

INSERT INTO State VALUES (1, 'Maharashtra'), (2, 'Gujarat'), (3, 'Karnataka');
INSERT INTO City VALUES (1, 'Mumbai', 1), (2, 'Pune', 1), (3, 'Ahmedabad', 2), (4, 'Surat', 2),
  (5, 'Bengaluru', 3), (6, 'Mysuru', 3);
INSERT INTO BloodGroup VALUES (1, 'A+'), (2, 'A-'), (3, 'B+'), (4, 'B-'), (5, 'AB+'), (6, 'AB-'), (7, 'O+'), (8, 'O-');
INSERT INTO Admin VALUES ('admin', 'admin123');
