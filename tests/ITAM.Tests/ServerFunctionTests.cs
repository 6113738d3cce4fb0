/*
 * Tests the AC44 function wrappers against a temporary SQLite file. Each test gets its own
 * TempDatabase and an AC44 connection opened on it, and the constructor builds an amModel table
 * and an amAsset table that refers to it. The tests then check the results for schema description,
 * dates and calendars, value formatting, events and session items, and the engine entry points.
 * Dispose closes the connection if it is still open and then deletes the database folder.
 */
using System;
using ITAM.AC;
using Xunit;

namespace ITAM.Tests
{
    public class ServerFunctionTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the file at db.Path already
        /// exists when AC44 opens it.
        /// </summary>
        private readonly TempDatabase db = new TempDatabase();
        private readonly AC44 ac;

        public ServerFunctionTests()
        {
            ac = new AC44(db.Path, "Admin", "");
            // amModel is created first so that the REFERENCES clause on amAsset names a table that
            // exists; that foreign key is what gives amAsset its one link.
            ac.AmDbExecAql("CREATE TABLE amModel (lModelId INTEGER PRIMARY KEY, Name VARCHAR(40))");
            ac.AmDbExecAql("CREATE TABLE amAsset (lAstId INTEGER PRIMARY KEY, AssetTag VARCHAR(20), memNote TEXT, lModelId INTEGER REFERENCES amModel(lModelId))");
            ac.AmDbExecAql("CREATE UNIQUE INDEX Asset_Tag ON amAsset(AssetTag)");
        }

        public void Dispose()
        {
            // The engine test closes the connection itself, so Dispose closes it only when
            // AmIsConnected still reports 1.
            if (ac.AmIsConnected() == 1)
                ac.AmCloseConnection();
            db.Dispose();
        }

        [Fact]
        public void TheSchemaDescribesTablesFieldsKeysLinksAndIndexes()
        {
            Assert.Equal(2, ac.AmGetTableCount());
            // Table 0 is amAsset even though amModel was created first, so the table order does
            // not follow creation order.
            Assert.Equal("amAsset", ac.AmGetTableName(ac.AmGetTable(0)));
            // An unknown table name gives handle 0 rather than an exception, and the lookup on the
            // next line succeeds with "amasset", so table names match regardless of case.
            Assert.Equal(0, ac.AmGetTableFromName("amNothing"));

            int table = ac.AmGetTableFromName("amasset");
            Assert.Equal("amAsset", ac.AmGetTableSqlName(table));
            // The four fields are the four columns of amAsset. The link on the next lines is not
            // counted among them.
            Assert.Equal(4, ac.AmGetFieldCount(table));
            int main = ac.AmGetMainField(table);
            Assert.Equal("lAstId", ac.AmGetFieldSqlName(main));
            Assert.Equal(1, ac.AmIsFieldPrimaryKey(main));
            int tag = ac.AmGetField(table, 1);
            Assert.Equal(ACDb.ACFieldType.String, ac.AmGetFieldTypeAsEnum(tag));
            Assert.Equal(20, ac.AmGetFieldSize(tag));
            Assert.Equal(1, ac.AmIsFieldIndexed(tag));
            Assert.Equal(0, ac.AmIsFieldPrimaryKey(tag));
            Assert.Equal("memNote", ac.AmGetFieldLabel(ac.AmGetMemoField(table)));
            Assert.Equal(1, ac.AmIsFieldForeignKey(ac.AmGetFieldFromName(table, "lModelId")));

            Assert.Equal(1, ac.AmGetLinkCount(table));
            int link = ac.AmGetLink(table, 0);
            Assert.Equal(1, ac.AmIsLink(link));
            Assert.Equal("Model", ac.AmGetFieldSqlName(link));
            Assert.Equal("amAsset", ac.AmGetTableName(ac.AmGetSourceTable(link)));
            Assert.Equal("amModel", ac.AmGetTableName(ac.AmGetTargetTable(link)));
            Assert.Equal("lModelId", ac.AmGetFieldSqlName(ac.AmGetForeignKey(link)));
            Assert.Equal("lModelId", ac.AmGetFieldSqlName(ac.AmGetLinkDstField(ac.AmGetLinkFromName(table, "Model"))));
            // An unknown link name throws, unlike the table lookup above, which returns 0.
            Assert.Throws<Exception>(() => ac.AmGetLinkFromName(table, "Location"));

            Assert.Equal(1, ac.AmGetIndexCount(table));
            int index = ac.AmGetIndex(table, 0);
            Assert.Equal("Asset_Tag", ac.AmGetIndexName(index));
            // The only index was created UNIQUE, and it reports flags 1.
            Assert.Equal(1, ac.AmGetIndexFlags(index));
            Assert.Equal(1, ac.AmGetIndexFieldCount(index));
            Assert.Equal("AssetTag", ac.AmGetFieldSqlName(ac.AmGetIndexField(index, 0)));
        }

        [Fact]
        public void DatesAreComputedThroughACDbsDateConversion()
        {
            DateTime start = new DateTime(2024, 3, 5, 10, 0, 0);
            // 5400 seconds is 1 h 30 min, so 10:00 plus 5400 gives 11:30.
            Assert.Equal(new DateTime(2024, 3, 5, 11, 30, 0), ac.AmDateAdd(start, 5400));
            Assert.Equal(new DateTime(2024, 3, 6, 10, 0, 0), ac.AmDateAddLogical(start, 86400));
            // The second date is subtracted from the first, so 10:00 minus 11:30 gives -5400.
            Assert.Equal(-5400, ac.AmDateDiff(start, new DateTime(2024, 3, 5, 11, 30, 0)));

            int unix = ac.AmConvertDateStringToUnix("2024-03-05 10:00:00");
            // 1709632800 is 10:00 UTC on 5 March 2024, so the string is converted with no
            // local-time offset.
            Assert.Equal(1709632800, unix);
            Assert.Equal("2024-03-05 10:00:00", ac.AmConvertDateUnixToString(unix));
            Assert.Equal(unix, ac.AmConvertDateIntlToUnix(ac.AmConvertDateUnixToIntl(unix)));
            Assert.Throws<Exception>(() => ac.AmConvertDateStringToUnix("soon"));

            // Every calendar runs 24 hours a day.
            Assert.Equal(7200, ac.AmWorkTimeSpanBetween("Standard", start.AddHours(2), start));
            // The value is only a starting value for the ref parameter, which AmDeadLine
            // overwrites.
            DateTime end = DateTime.MinValue;
            ac.AmDeadLine("Standard", start, 3600, ref end);
            Assert.Equal(start.AddHours(1), end);
            ac.AmEndOfNthBusinessDay("Standard", start, 2, ref end);
            // Two business days from 5 March ends at the last second of 7 March.
            Assert.Equal(new DateTime(2024, 3, 7, 23, 59, 59), end);
            Assert.Equal(86400, ac.AmBusinessSecondsInDay("Standard", start));
        }

        [Fact]
        public void ValuesAreConvertedFromTheirInput()
        {
            Assert.Equal(2.5, ac.AmConvertStringToDouble("2.5"));
            Assert.Equal("2.5", ac.AmConvertDoubleToString(2.5));
            Assert.Equal("3.10", ac.AmConvertMonetaryToString(3.1));
            Assert.Equal("007", ac.AmFormatLong(7, "000"));
            Assert.Equal("12.50 EUR", ac.AmFormatCurrency(12.5, "EUR"));
            Assert.Equal("PurchaseOrderLine", ac.AmGenSqlName("Purchase order-line"));
            // Red 1 lands in the low byte and blue 3 in the high byte, which gives 0x030201.
            Assert.Equal(0x030201, ac.AmRgbColor("1,2,3"));
            // The amount comes back unchanged, 42.0, between EUR and USD.
            Assert.Equal(42.0, ac.AmConvertCurrency(DateTime.Now, "EUR", "USD", 42.0));
        }

        [Fact]
        public void EventsAndSessionItemsReadBack()
        {
            string input = ac.AmCreateInputEvent("import", "line 1", 0);
            string output = ac.AmCreateOutputEvent("export", "line 2", 0);
            Assert.NotEqual(input, output);
            ac.AmSetInputEventStatus(input, 2, "E42", "bad row");
            Assert.Equal(2, ac.AmGetInputEventStatus(input));
            Assert.Equal("E42", ac.AmGetInputEventResultCode(input));
            Assert.Equal("bad row", ac.AmGetInputEventFailureReason(input));
            Assert.Equal("line 1", ac.AmGetInputEventMessage(input));
            Assert.Equal(0, ac.AmGetOutputEventStatus(output));
            Assert.Equal("line 2", ac.AmGetOutputEventMessage(output));
            // A handle from AmCreateInputEvent is rejected by the output-event functions, so the
            // two event kinds cannot be mixed.
            Assert.Throws<Exception>(() => ac.AmGetOutputEventStatus(input));

            ac.AmSetUserEnvSessionItem("Import", "LastFile", "a.csv");
            ac.AmSetUserEnvSessionItem("Other", "Key", "kept");
            Assert.Equal("a.csv", ac.AmGetUserEnvSessionItem("Import", "LastFile"));
            ac.AmResetUserEnvSession("Import");
            // After the reset, the item in the cleared section reads back as an empty string. The
            // "Other" section keeps its value, so a reset clears only the section it names.
            Assert.Equal("", ac.AmGetUserEnvSessionItem("Import", "LastFile"));
            Assert.Equal("kept", ac.AmGetUserEnvSessionItem("Other", "Key"));
        }

        [Fact]
        public void TheEngineFunctionsReachTheirEntryPointsAndNeedAnOpenConnection()
        {
            Assert.Equal(0, ac.AmCreatePOFromReq(1, 2));
            Assert.Equal(0, ac.AmReturnAsset(1, 2, 0));
            Assert.Equal(0, ac.AmCreateCable(1, 2, 3, "role", 4, 5, "comment", 6, "label"));
            Assert.Equal("", ac.AmGetTrace(1, 2, 0, 0, 1));
            Assert.Equal(0, ac.AmDefAssignee(1));
            Assert.Equal(0, ac.AmComputeAllLicAndInstallCounts());
            Assert.Equal(0, ac.AmExecuteActionByName("Notify", "amAsset", 1));
            Assert.Equal(0, ac.AmImportDocument(1, "amAsset", "a.txt", "cat", "doc"));
            Assert.Equal("", ac.AmGetNTDomains());
            Assert.Equal("", ac.AmCryptPassword("Admin", "secret"));
            Assert.Equal(0, ac.AmAuthenticate("Admin", "secret"));
            Assert.Equal("", ac.AmGetComputeString("amAsset", 1, "[AssetTag]"));
            Assert.Equal(0.0, ac.AmTaxRate("VAT", 1, DateTime.Now, 100.0));
            Assert.Equal(0, ac.AmIsModuleActive("Procurement"));

            ac.AmCloseConnection();
            // Once the connection is closed, the same call that returned 0 above throws, and the
            // message contains "Invalid handle".
            Exception e = Assert.Throws<Exception>(() => ac.AmCreatePOFromReq(1, 2));
            Assert.Contains("Invalid handle", e.Message);
        }
    }
}
