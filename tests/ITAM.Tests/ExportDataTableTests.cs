/*
 * Writes small tables to files in a folder under the temp path. The folder is unique to each test
 * instance through a GUID and is deleted with its contents in Dispose. Assets gives two rows: a
 * name holding double quotes with a count and a time, and a row with only a name.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using ITAM.Save;
using Xunit;

namespace ITAM.Tests
{
    public class ExportDataTableTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "itam-export-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        private static DataTable Assets()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Count", typeof(int));
            table.Columns.Add("Bought", typeof(DateTime));
            table.Rows.Add("PC \"one\"", 3, new DateTime(2024, 3, 5, 14, 30, 0));
            table.Rows.Add("PC-2", DBNull.Value, DBNull.Value);
            return table;
        }

        [Fact]
        public void ExportWritesUtf16TabDelimitedWithQuotedStrings()
        {
            // The folder does not exist yet: Export makes it.
            string file = Path.Combine(folder, "out", "assets.tsv");

            ExportDataTable.Export(Assets(), file);

            byte[] bytes = File.ReadAllBytes(file);
            // FF FE is the UTF-16 little-endian byte order mark that Encoding.Unicode writes and
            // reads.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, new[] { bytes[0], bytes[1] });
            string[] lines = File.ReadAllText(file, Encoding.Unicode).Split(Environment.NewLine);
            Assert.Equal("\"Name\"\t\"Count\"\t\"Bought\"", lines[0]);
            // Strings and header names are quoted with embedded quotes doubled; the int and the
            // date, in the culture's default format, stay unquoted.
            Assert.Equal("\"PC \"\"one\"\"\"\t3\t" + new DateTime(2024, 3, 5, 14, 30, 0).ToString(), lines[1]);
            // DBNull cells are written as nothing between the tabs.
            Assert.Equal("\"PC-2\"\t\t", lines[2]);
        }

        [Fact]
        public void ConfigSetsDelimiterQuotingEscapingDateFormatAndEncoding()
        {
            string file = Path.Combine(folder, "assets.csv");
            // The settings are UTF-8 without a mark, a comma, a single quote, a backslash, two
            // flags off and a date format. With these, nothing is quoted and the time is dropped
            // from the date.
            ExportDataTable.Config cfg = new ExportDataTable.Config(new UTF8Encoding(false), ExportDataTable.enumDelimiter.Comma, "'", "\\", false, false, "yyyy-MM-dd");

            ExportDataTable.Export(Assets(), file, cfg);

            Assert.Equal("Name,Count,Bought" + Environment.NewLine + "PC \"one\",3,2024-03-05" + Environment.NewLine + "PC-2,," + Environment.NewLine,
                File.ReadAllText(file, Encoding.UTF8));

            // A value holding the delimiter or a line break is quoted, even with quote_string off.
            DataTable notes = new DataTable();
            notes.Columns.Add("Note", typeof(string));
            notes.Rows.Add("a,b");
            notes.Rows.Add("c\nd");
            ExportDataTable.Export(notes, file, cfg);
            Assert.Equal("Note" + Environment.NewLine + "'a,b'" + Environment.NewLine + "'c\nd'" + Environment.NewLine, File.ReadAllText(file, Encoding.UTF8));

            DataTable quoted = new DataTable();
            quoted.Columns.Add("It's", typeof(int));
            quoted.Rows.Add(1);
            // With the delimiter given as a string and the flag set, both the header and the int
            // are quoted, and the quote inside the header is escaped by the backslash.
            ExportDataTable.Export(quoted, file, new ExportDataTable.Config(Encoding.ASCII, ";", "'", "\\", true));
            Assert.Equal("'It\\'s'" + Environment.NewLine + "'1'" + Environment.NewLine, File.ReadAllText(file, Encoding.ASCII));
        }
    }
}
