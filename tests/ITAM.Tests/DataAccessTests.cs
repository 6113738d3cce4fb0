/*
 * Runs the AC44 and AC50 bindings against a temporary database file made afresh for each test. The
 * constructor opens an AC50 connection and creates amModel and amAsset with one column of each
 * type the bindings map. It inserts two assets: id 1 with every field set and linked to model 7,
 * and id 2 with only a name and a price. The tests read through GetDataTable, query handles and
 * the AmDb helpers, write through record handles and check transactions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using ITAM.AC;
using ITAM.AC.AC_52;
using Xunit;

namespace ITAM.Tests
{
    public class DataAccessTests : IDisposable
    {
        private readonly TempDatabase db = new TempDatabase();
        private readonly AC50 ac;

        public DataAccessTests()
        {
            ac = new AC50(db.Path, "Admin", "");
            ac.AmDbExecAql("CREATE TABLE amModel (lModelId INTEGER PRIMARY KEY, Name VARCHAR(40))");
            // Each column type maps to one DataTable type: INTEGER to int, VARCHAR and TEXT to
            // string, DOUBLE to double, SMALLINT to short, TINYINT to byte, DATETIME and DATE to
            // DateTime, and BLOB to byte[].
            ac.AmDbExecAql("CREATE TABLE amAsset (lAstId INTEGER PRIMARY KEY, Name VARCHAR(40), Price DOUBLE, Qty SMALLINT, Flag TINYINT, Memo TEXT, dtBought DATETIME, dDelivery DATE, Picture BLOB, lModelId INTEGER REFERENCES amModel(lModelId))");
            ac.AmDbExecAql("INSERT INTO amModel VALUES (7, 'Laptop')");
            // Both date literal forms, #...# and a quoted string, are accepted, and x'0102' stores
            // a two-byte blob.
            ac.AmDbExecAql("INSERT INTO amAsset (lAstId, Name, Price, Qty, Flag, Memo, dtBought, dDelivery, Picture, lModelId) VALUES (1, 'PC-1', 999.5, 2, 1, 'first', #2024-03-05 14:30:00#, '2024-03-07 00:00:00', x'0102', 7)");
            // The fields left out stay empty; later reads rely on this row's null dtBought.
            ac.AmDbExecAql("INSERT INTO amAsset (lAstId, Name, Price) VALUES (2, 'PC-2', 10)");
        }

        public void Dispose()
        {
            ac.AmCloseConnection();
            db.Dispose();
        }

        [Fact]
        public void BothVersionsOpenADatabaseFileAndReportIt()
        {
            // Both bindings open the same file, AC44 here with a different password, while ac is
            // the connection from the constructor.
            ACDb[] both = { new AC44(db.Path, "Admin", "secret"), ac };
            Assert.Equal(new[] { ACDeclare.ACVersion.AC44, ACDeclare.ACVersion.AC50 }, both.Select(c => c.Version));
            Assert.StartsWith("4.40", both[0].AmGetVersion());
            Assert.StartsWith("5.00", both[1].AmGetVersion());
            foreach (ACDb c in both)
            {
                Assert.Equal(1, c.AmIsConnected());
                Assert.Equal(db.Path, c.AmConnectionName());
                Assert.Equal("Admin", c.AmLoginName());
            }
            both[0].AmCloseConnection();
            Assert.Equal(0, both[0].AmIsConnected());
            both[0].AmCleanup();
        }

        [Fact]
        public void ADatabaseThatDoesNotExistThrows()
        {
            // A path that does not exist makes the constructor throw, and no file is left at that
            // path.
            Exception e = Assert.Throws<Exception>(() => new AC44(db.Path + ".missing", "Admin", ""));
            Assert.Equal("Can't connect to AssetCenter database, wrong connection data", e.Message);
            Assert.False(System.IO.File.Exists(db.Path + ".missing"));
        }

        [Fact]
        public void GetDataTableTypesColumnsFromFieldsWithOneRowPerRecord()
        {
            List<ACDb.ACFieldType> types = null;
            // Name is selected twice, so the second column becomes Name_1, since DataTable column
            // names must be unique. types comes back with one ACFieldType per column: Memo for
            // TEXT, TimeStamp for DATETIME and Date for DATE.
            DataTable table = ac.GetDataTable("SELECT lAstId, Name, Price, Qty, Flag, Memo, dtBought, dDelivery, Picture, Name FROM amAsset ORDER BY lAstId", ref types);

            Assert.Equal(new[] { "lAstId", "Name", "Price", "Qty", "Flag", "Memo", "dtBought", "dDelivery", "Picture", "Name_1" },
                table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { typeof(int), typeof(string), typeof(double), typeof(short), typeof(byte), typeof(string), typeof(DateTime), typeof(DateTime), typeof(byte[]), typeof(string) },
                table.Columns.Cast<DataColumn>().Select(c => c.DataType));
            Assert.Equal(ACDb.ACFieldType.Memo, types[5]);
            Assert.Equal(ACDb.ACFieldType.TimeStamp, types[6]);
            Assert.Equal(ACDb.ACFieldType.Date, types[7]);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(new object[] { 1, "PC-1", 999.5, (short)2, (byte)1, "first", new DateTime(2024, 3, 5, 14, 30, 0), new DateTime(2024, 3, 7), new byte[] { 1, 2 }, "PC-1" },
                table.Rows[0].ItemArray);
            // A record whose date fields are empty gives DBNull cells.
            Assert.Equal(DBNull.Value, table.Rows[1]["dtBought"]);
        }

        [Fact]
        public void GetDataTableOfNoRowsHasTheColumnsOnly()
        {
            // No asset has that name, so the table keeps its two columns and has no rows.
            DataTable table = ac.GetDataTable("SELECT lAstId, Name FROM amAsset WHERE Name = 'none'");

            Assert.Equal(2, table.Columns.Count);
            Assert.Empty(table.Rows);
        }

        [Fact]
        public void AQueryIsWalkedRowByRowWithValuesReadByPosition()
        {
            // A query handle is made first and then executed; AmQueryExec returns 0 and leaves the
            // handle on the first row. The WHERE picks asset 1 by its date and asset 2 by its id,
            // and ORDER BY puts asset 1 first.
            int query = ac.AmQueryCreate();
            Assert.Equal(0, ac.AmQueryExec(query, "SELECT lAstId, Name, Price, dtBought, Picture FROM amAsset WHERE dtBought > #2024-01-01 00:00:00# OR lAstId = 2 ORDER BY lAstId"));
            // Fields are read by 0-based position in the select list: 0 lAstId, 1 Name, 2 Price, 3
            // dtBought, 4 Picture.
            Assert.Equal(5, ac.AmGetFieldCount(query));
            Assert.Equal("Name", ac.AmGetFieldName(query, 1));
            Assert.Equal(1, ac.AmGetFieldLongValue(query, 0));
            Assert.Equal("PC-1", ac.AmGetFieldStrValue(query, 1));
            Assert.Equal(999.5, ac.AmGetFieldDoubleValue(query, 2));
            Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 0), ac.AmGetFieldDateValue(query, 3));
            Assert.Equal(2, ac.AmGetFieldBlobLengthEx(query, 4));
            Assert.Equal(new byte[] { 1, 2 }, ac.AmGetFieldBlobValueEx(query, 4));

            // A record handle for the current row answers the same field reads and is released on
            // its own, before the query.
            int record = ac.AmGetRecordHandle(query);
            Assert.Equal(1, ac.AmGetRecordId(record));
            Assert.Equal("PC-1", ac.AmGetFieldStrValue(record, 1));
            ac.AmReleaseHandle(record);

            // Moving to asset 2, whose dtBought is empty, makes the date read return null; one
            // more move returns AME_NODATA to mark the end.
            Assert.Equal(0, ac.AmQueryNext(query));
            Assert.Null(ac.AmGetFieldDateValue(query, 3));
            Assert.Equal(AC50.AME_NODATA, ac.AmQueryNext(query));
            Assert.Equal(0, ac.AmQueryStop(query));
            ac.AmReleaseHandle(query);
        }

        [Fact]
        public void ABadStatementThrowsWithTheDatabasesMessage()
        {
            int query = ac.AmQueryCreate();
            // The exception carries the database's own text, which here names the missing table.
            Exception e = Assert.Throws<Exception>(() => ac.AmQueryExec(query, "SELECT Name FROM amNothing"));
            Assert.Contains("no such table: amNothing", e.Message);
            // The error is cleared once thrown.
            Assert.Equal(0, ac.AmLastError());
            Assert.Equal(AC50.AME_NODATA, ac.AmQueryGet(query, "SELECT Name FROM amAsset WHERE lAstId = 99"));
        }

        [Fact]
        public void WrittenRecordsReadBack()
        {
            // The current culture is pinned to en-US for the test and restored in finally, so the
            // results don't depend on the machine's settings.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // The new record already has its id before it is inserted.
                int record = ac.AmCreateRecord("amAsset");
                int id = ac.AmGetRecordId(record);
                ac.AmSetFieldStrValue(record, "Name", "PC-3");
                ac.AmSetFieldLongValue(record, "Qty", 4);
                ac.AmSetFieldDoubleValue(record, "Price", 12.25);
                ac.AmSetFieldDateValue(record, "dtBought", new DateTime(2025, 1, 31, 15, 4, 5));
                ac.AmSetFieldDateOnlyValue(record, "dDelivery", new DateTime(2025, 2, 1));
                ac.AmSetFieldBlobValue(record, "Picture", new byte[] { 9, 8, 7 });
                // The link named Model is set from the record of model 7; it reads back later as
                // lModelId 7 at position 9.
                ac.AmSetLink(record, "Model", ac.AmGetRecordFromMainId("amModel", 7));
                ac.AmInsertRecord(record);
                ac.AmReleaseHandle(record);

                // Positions follow the table's column order: 0 lAstId, 1 Name, 2 Price, 3 Qty, 6
                // dtBought, 7 dDelivery, 9 lModelId.
                record = ac.AmGetRecordFromMainId("amAsset", id);
                Assert.Equal(id, ac.AmGetFieldLongValue(record, 0));
                Assert.Equal("PC-3", ac.AmGetFieldStrValue(record, 1));
                Assert.Equal(12.25, ac.AmGetFieldDoubleValue(record, 2));
                Assert.Equal(4, ac.AmGetFieldLongValue(record, 3));
                Assert.Equal(new DateTime(2025, 1, 31, 15, 4, 5), ac.AmGetFieldDateValue(record, 6));
                Assert.Equal(new DateTime(2025, 2, 1), ac.AmGetFieldDateOnlyValue(record, 7));
                Assert.Equal(new byte[] { 9, 8, 7 }, ac.AmGetFieldBlobValue(record).Take(3));
                // A second connection through AC44 on the same file reads the same blob.
                AC44 ac44 = new AC44(db.Path, "Admin", "");
                Assert.Equal(new byte[] { 9, 8, 7 }, ac44.AmGetFieldBlobValue(ac44.AmGetRecordFromMainId("amAsset", id)).Take(3));
                ac44.AmCloseConnection();
                Assert.Equal(7, ac.AmGetFieldLongValue(record, 9));

                ac.AmSetFieldStrValue(record, "Name", "PC-3b");
                ac.AmClearLink(record, "Model");
                ac.AmSetFieldDateValue(record, "dtBought", null);
                ac.AmUpdateRecord(record);
                // Clearing the link stores 0 in lModelId, and the nulled date comes out empty,
                // which gives PC-3b|0| with the last field blank.
                Assert.Equal("PC-3b|0|", ac.AmDbGetString("SELECT Name, lModelId, dtBought FROM amAsset WHERE lAstId = " + id, "|", ";"));

                // The duplicate gets its own id but copies the name.
                int copy = ac.AmDuplicateRecord(record, 1);
                int copyId = ac.AmGetRecordId(copy);
                Assert.NotEqual(id, copyId);
                Assert.Equal("PC-3b", ac.AmDbGetString("SELECT Name FROM amAsset WHERE lAstId = " + copyId, "|", ";"));

                ac.AmDeleteRecord(record);
                Assert.Equal(0, ac.AmGetRecordFromMainId("amAsset", id));
                // Ids never repeat, even after the highest one is deleted.
                Assert.True(ac.AmGetRecordId(ac.AmCreateRecord("amAsset")) > copyId);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AnUnknownFieldOrABadDateThrowsWithTheFieldsName()
        {
            int record = ac.AmCreateRecord("amAsset");

            // Both messages name the field: first a field the table lacks, then a date field given
            // text that is not a date. An unknown table already throws when the record is created.
            Exception e = Assert.Throws<Exception>(() => ac.AmSetFieldStrValue(record, "Colour", "red"));
            Assert.Contains("Colour", e.Message);
            e = Assert.Throws<Exception>(() => ac.AmSetFieldStrValue(record, "dtBought", "yesterday"));
            Assert.Contains("dtBought", e.Message);
            Assert.Throws<Exception>(() => ac.AmCreateRecord("amNothing"));
        }

        [Fact]
        public void SingleValuesListsAndStatementsAnswerTheRowsAskedFor()
        {
            // The two assets are priced 999.5 and 10, so the sum is 1009.5; a query that finds no
            // row gives 0.
            Assert.Equal(2, ac.AmDbGetLong("SELECT count(*) FROM amAsset"));
            Assert.Equal(1009.5, ac.AmDbGetDouble("SELECT sum(Price) FROM amAsset"));
            Assert.Equal(0, ac.AmDbGetLong("SELECT lAstId FROM amAsset WHERE lAstId = 99"));
            DateTime bought = DateTime.MinValue;
            ac.AmDbGetDate("SELECT dtBought FROM amAsset WHERE lAstId = 1", ref bought);
            Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 0), bought);
            // AmDbGetPk returns the id of the amAsset row that matches the condition, here 2 for
            // PC-2.
            Assert.Equal(2, ac.AmDbGetPk("amAsset", "Name = 'PC-2'"));
            // Fields are joined by the first separator and rows by the second; the double price 10
            // is written as 10.0.
            Assert.Equal("1|PC-1|999.5\n2|PC-2|10.0", ac.AmDbGetString("SELECT lAstId, Name, Price FROM amAsset ORDER BY lAstId", "|", "\n"));
            // The list form writes the first column, then =, then the other columns joined by
            // commas, and joins rows by semicolons.
            Assert.Equal("1=PC-1,999.5;2=PC-2,10.0", ac.AmDbGetList("SELECT lAstId, Name, Price FROM amAsset ORDER BY lAstId", ",", ";", "="));
            Assert.Equal("1=PC-1,999.5;2=PC-2,10.0", ac.AmDbGetListEx("SELECT lAstId, Name, Price FROM amAsset ORDER BY lAstId", ",", ";", "="));

            // AmSqlTextConst turns text that holds apostrophes into a literal the statement
            // accepts, and reading it back shows the apostrophes kept.
            ac.AmDbExecAql("UPDATE amAsset SET Name = " + ac.AmSqlTextConst("O'Brien's") + " WHERE lAstId = 2");
            Assert.Equal("O'Brien's", ac.AmDbGetStringEx("SELECT Name FROM amAsset WHERE lAstId = 2", ",", ";"));
        }

        [Fact]
        public void ARolledBackInsertIsGoneAndACommittedOneStays()
        {
            // An insert made inside a transaction that is rolled back leaves no row; one that is
            // committed stays.
            ac.AmStartTransaction();
            int record = ac.AmCreateRecord("amModel");
            ac.AmSetFieldStrValue(record, "Name", "Desktop");
            ac.AmInsertRecord(record);
            ac.AmRollback();
            Assert.Equal(0, ac.AmDbGetLong("SELECT count(*) FROM amModel WHERE Name = 'Desktop'"));

            ac.AmStartTransaction();
            record = ac.AmCreateRecord("amModel");
            ac.AmSetFieldStrValue(record, "Name", "Tablet");
            ac.AmInsertRecord(record);
            ac.AmCommit();
            Assert.Equal(1, ac.AmDbGetLong("SELECT count(*) FROM amModel WHERE Name = 'Tablet'"));
        }
    }
}
