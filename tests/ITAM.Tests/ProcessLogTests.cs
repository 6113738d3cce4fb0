/*
 * Each test gets a temporary database in which amProcess.sql builds the process log tables; Row
 * and Comment read columns back joined by |. The tests follow runs through prc_Start, prc_Update
 * and prc_End or prc_EndError. They check the status values left in the row: 1 running, 0 ended, 2
 * failed, 3 refused. They also cover the running checks, logging a failure in one call, continuing
 * a run in its existing row and mailing a report to a local SMTP sink.
 */
using System;
using System.IO;
using ITAM.AC;
using Xunit;

namespace ITAM.Tests
{
    public class ProcessLogTests : IDisposable
    {
        private readonly TempDatabase db = new TempDatabase();
        private readonly AC50 ac;

        public ProcessLogTests()
        {
            ac = new AC50(db.Path, "Admin", "");
            ac.AmDbExecAql(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "amProcess.sql")));
        }

        public void Dispose()
        {
            ac.AmCloseConnection();
            db.Dispose();
        }

        private string Row(int id, string columns)
        {
            return ac.AmDbGetString("SELECT " + columns + " FROM amProcess WHERE lProcessId = " + id, "|", ";");
        }

        private string Comment(int id)
        {
            // The comment text lives in amComment and is reached through the lCommentId that the
            // amProcess row holds.
            return ac.AmDbGetString("SELECT memComment FROM amComment WHERE lCommentId = (SELECT lCommentId FROM amProcess WHERE lProcessId = " + id + ")", "|", ";");
        }

        [Fact]
        public void ARunIsLoggedFromStartToEnd()
        {
            // Name and group are stored lowercased and the input path trimmed; the new row has
            // status 1, an empty description and cntMax 10.
            int id = ac.prc_Start("Nightly", "Batch", " in.csv ", "out.csv", "run.log", ACDb.AMPROCESS_CHECK_NAME, 10);
            Assert.True(id > 0);
            Assert.Equal("nightly|batch|in.csv|out.csv|run.log||1|10", Row(id, "Name, GroupText, InputFile, OutputFile, LogFile, Description, ilStatus, cntMax"));
            Assert.True(ac.prc_IsRunning("NIGHTLY", "", ACDb.AMPROCESS_CHECK_NAME));

            // The six counters are stored in this order: cntCurrent, cntIgnored, cntUpdated,
            // cntInserted, cntError, cntFatalError.
            Assert.Equal(0, ac.prc_Update(id, 5, 1, 2, 3, 4, 6));
            Assert.Equal("5|1|2|3|4|6", Row(id, "cntCurrent, cntIgnored, cntUpdated, cntInserted, cntError, cntFatalError"));

            // An empty path keeps the stored one and a given path replaces it; the status becomes
            // 0.
            Assert.Equal(0, ac.prc_End(id, "", "out2.csv", ""));
            Assert.Equal("0|in.csv|out2.csv|run.log", Row(id, "ilStatus, InputFile, OutputFile, LogFile"));
            DateTime start = DateTime.Parse(Row(id, "dtStart")), end = DateTime.Parse(Row(id, "dtEnd"));
            Assert.True(start <= end && (DateTime.Now - start).TotalMinutes < 5);
            Assert.False(ac.prc_IsRunning("Nightly", "", ACDb.AMPROCESS_CHECK_NAME));
        }

        [Fact]
        public void ASecondStartOfARunningScriptIsLoggedAsRefused()
        {
            int first = ac.prc_Start("Nightly", "Batch", "", "", "", ACDb.AMPROCESS_CHECK_NAME, 0);

            // Refused starts return 0 but still log a row of their own, with status 3 and this
            // description.
            Assert.Equal(0, ac.prc_Start("nightly", "Batch", "", "", "", ACDb.AMPROCESS_CHECK_NAME, 0));
            Assert.Equal("3|Attempt to run script while other script is running .check flag = 1",
                ac.AmDbGetString("SELECT ilStatus, Description FROM amProcess WHERE lProcessId <> " + first, "|", ";"));
            // A start without a check is not refused.
            Assert.True(ac.prc_Start("Nightly", "Batch", "", "", "", ACDb.AMPROCESS_CHECK_NONE, 0) > 0);
            // An empty name gives 0 even without a check.
            Assert.Equal(0, ac.prc_Start("", "Batch", "", "", "", ACDb.AMPROCESS_CHECK_NONE, 0));
        }

        [Fact]
        public void IsRunningChecksByNameByGroupOrAny()
        {
            ac.prc_Start("Import", "Batch", "", "", "", ACDb.AMPROCESS_CHECK_NONE, 0);

            // GROUP compares only the group, without regard to case, and NAME compares only the
            // name. ANY finds any running row, and NONE never reports one.
            Assert.True(ac.prc_IsRunning("Export", "BATCH", ACDb.AMPROCESS_CHECK_GROUP));
            Assert.False(ac.prc_IsRunning("Export", "Other", ACDb.AMPROCESS_CHECK_GROUP));
            Assert.False(ac.prc_IsRunning("Export", "Batch", ACDb.AMPROCESS_CHECK_NAME));
            Assert.True(ac.prc_IsRunning("Export", "Other", ACDb.AMPROCESS_CHECK_ANY));
            Assert.False(ac.prc_IsRunning("Import", "Batch", ACDb.AMPROCESS_CHECK_NONE));
        }

        [Fact]
        public void OnlyARunningIdCanBeUpdatedOrEnded()
        {
            int id = ac.prc_Start("Nightly", "Batch", "", "", "", ACDb.AMPROCESS_CHECK_NONE, 0);
            // Ending with an error sets status 2 and keeps the message as a comment.
            Assert.Equal(0, ac.prc_EndError(id, "", "", "", "disk full"));
            Assert.Equal("2", Row(id, "ilStatus"));
            Assert.Equal("disk full", Comment(id));

            // A row that is no longer running, or an id with no row, gives 5; id 0 gives 2.
            Assert.Equal(5, ac.prc_Update(id, 1, 0, 0, 0, 0, 0));
            Assert.Equal(5, ac.prc_End(id, "", "", ""));
            Assert.Equal(5, ac.prc_EndError(id, "", "", "", "again"));
            Assert.Equal(5, ac.prc_End(9999, "", "", ""));
            Assert.Equal(2, ac.prc_Update(0, 1, 0, 0, 0, 0, 0));
            Assert.Equal(2, ac.prc_End(0, "", "", ""));
            Assert.Equal(2, ac.prc_EndError(0, "", "", "", "x"));
        }

        [Fact]
        public void AnErrorIsLoggedAsAnEndedRunWithItsCommentAndPathsAreCut()
        {
            string longPath = "  /data/" + new string('a', 300) + "  ";
            ac.prc_Error("Nightly", "Batch", longPath, "", "", "boom");

            int id = ac.AmDbGetLong("SELECT lProcessId FROM amProcess");
            Assert.Equal("2|nightly", Row(id, "ilStatus, Name"));
            // The path is trimmed and then cut: it is 306 characters after trimming, of which the
            // first 250 are kept.
            Assert.Equal(longPath.Trim().Substring(0, 250), Row(id, "InputFile"));
            Assert.Equal("boom", Comment(id));
        }

        [Fact]
        public void AContinuedRunKeepsItsRowAndAddsToCntMax()
        {
            int current, ignored, updated, inserted, error, fatal, newMax;
            // The first continued start makes a new row, and newMax is the given 100.
            int id = ac.prc_StartContinous("Nightly", "Batch", "in.csv", "out.csv", "", ACDb.AMPROCESS_CHECK_NONE, 100,
                out current, out ignored, out updated, out inserted, out error, out fatal, out newMax);
            Assert.Equal(100, newMax);
            ac.prc_Update(id, 10, 1, 2, 3, 4, 5);

            int again = ac.prc_StartContinous("Nightly", "Batch", "", "out2.csv", "", ACDb.AMPROCESS_CHECK_NONE, 50,
                out current, out ignored, out updated, out inserted, out error, out fatal, out newMax);

            // The second call finds the running row and returns its id with the counters stored by
            // prc_Update. cntMax grows by the new 50 to 150, the empty input path keeps in.csv,
            // and only one row exists.
            Assert.Equal(id, again);
            Assert.Equal(new[] { 10, 1, 2, 3, 4, 5, 150 }, new[] { current, ignored, updated, inserted, error, fatal, newMax });
            Assert.Equal("in.csv|out2.csv|150|1", Row(id, "InputFile, OutputFile, cntMax, ilStatus"));
            Assert.Equal(1, ac.AmDbGetLong("SELECT count(*) FROM amProcess"));

            // A continued start refused by the running row leaves that row running.
            Assert.Equal(0, ac.prc_StartContinous("Nightly", "Batch", "", "", "", ACDb.AMPROCESS_CHECK_NAME, 0,
                out current, out ignored, out updated, out inserted, out error, out fatal, out newMax));
            // Ending returns 0, which shows the row was still running after the refused start.
            Assert.Equal(0, ac.prc_End(id, "", "", ""));
        }

        [Fact]
        public void TheReportMailsOneMessageToEachAddressWithALinePerRun()
        {
            // Three runs are logged: an ended nightly with cntMax 7, a running nightly with 8 and
            // a running other with 9.
            ac.prc_End(ac.prc_Start("Nightly", "Batch", "", "", "", ACDb.AMPROCESS_CHECK_NONE, 7), "", "", "");
            ac.prc_Start("Nightly", "Batch", "", "", "", ACDb.AMPROCESS_CHECK_NONE, 8);
            ac.prc_Start("Other", "Batch", "", "", "", ACDb.AMPROCESS_CHECK_NONE, 9);

            using (SmtpSink smtp = new SmtpSink())
            {
                // The arguments are comma-separated recipients, a heading, a filter on amProcess,
                // the SMTP host, the sink's port and the sender. The filter matches the name in
                // the lowercase form it is stored in.
                Assert.Equal(0, ac.prc_Report("ops@example.com, dev@example.com", "Runs", "Name = 'nightly'", "127.0.0.1", smtp.Port, "itam@example.com"));

                Assert.Equal(new[] { "ops@example.com", "dev@example.com" }, smtp.Recipients);
                string body = smtp.Body();
                Assert.StartsWith("Runs", body);
                // The filter takes both nightly runs, the ended one and the running one, each on
                // its own line with its cntMax.
                Assert.Equal(2, body.Split("| nightly").Length - 1);
                Assert.Contains("| 7\t", body);
                Assert.Contains("| 8\t", body);
                Assert.DoesNotContain("other", body);
            }
        }

        [Fact]
        public void AReportFromABadSenderReturnsMinusOne()
        {
            // A sender that isn't an address gives -1 rather than an exception.
            Assert.Equal(-1, ac.prc_Report("ops@example.com", "Runs", "1 = 1", "127.0.0.1", 25, "not an address"));
        }
    }
}
