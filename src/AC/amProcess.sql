-- Table amProcess, where the prc_ methods of ACDb log the runs of scripts, and table amComment,
-- which amProcess.lCommentId points to (ACDb writes Comment.memComment).
-- Make a database file from it with: sqlite3 FILE < src/AC/amProcess.sql
CREATE TABLE amComment (
	lCommentId INTEGER PRIMARY KEY,
	memComment TEXT
);

CREATE TABLE amProcess (
	lProcessId INTEGER PRIMARY KEY,
	Name VARCHAR(250),
	GroupText VARCHAR(250),
	InputFile VARCHAR(250),
	OutputFile VARCHAR(250),
	LogFile VARCHAR(250),
	Description VARCHAR(250),
	dtStart DATETIME,
	dtEnd DATETIME,
	ilStatus INTEGER,
	cntMax INTEGER,
	cntCurrent INTEGER,
	cntIgnored INTEGER,
	cntUpdated INTEGER,
	cntInserted INTEGER,
	cntError INTEGER,
	cntFatalError INTEGER,
	lCommentId INTEGER REFERENCES amComment(lCommentId)
);
