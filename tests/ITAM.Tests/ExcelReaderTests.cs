/*
 * Reads a fixed workbook, Data/assets.xlsx, from the test output folder. Its sheet named Assets,
 * second by position, has a header row Name, Count, Bought, Note from B2 with two data rows below.
 * The first sheet, which is the active one, starts with a Login header at A1.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using ITAM.Load.Excel;
using Xunit;

namespace ITAM.Tests
{
    public class ExcelReaderTests
    {
        private static readonly string Workbook = Path.Combine(AppContext.BaseDirectory, "Data", "assets.xlsx");

        [Fact]
        public void GetArrayReadsFromTheStartCellToTheLastUsedOne()
        {
            // Starting at B2, the array runs to the last used cell: three rows (the header and two
            // assets) by four columns, with bounds counted from 1. The date comes back as its OLE
            // Automation number, and PC-2's empty Note as null.
            object[,] cells = ExcelReader.GetArray(Workbook, 2, 2, "Assets");

            Assert.Equal(1, cells.GetLowerBound(0));
            Assert.Equal(3, cells.GetLength(0));
            Assert.Equal(4, cells.GetLength(1));
            Assert.Equal("Name", cells[1, 1]);
            Assert.Equal("PC-1", cells[2, 1]);
            Assert.Equal(3.0, cells[2, 2]);
            Assert.Equal(new DateTime(2024, 3, 5).ToOADate(), cells[2, 3]);
            Assert.Null(cells[3, 4]);
        }

        [Fact]
        public void GetArrayTakesTheSheetByPositionOrName()
        {
            object[,] byPosition = ExcelReader.GetArray(Workbook, 1, 1, 2);
            object[,] byName = ExcelReader.GetArray(Workbook, 1, 1, "Assets");

            // Column A and row 1 of the second sheet are empty: cells keep the sheet's own numbers.
            Assert.Null(byPosition[1, 1]);
            Assert.Equal("Name", byPosition[2, 2]);
            Assert.Equal(byPosition, byName);
            // Position 0 is the active sheet, the first here.
            object[,] active = ExcelReader.GetArray(Workbook, 1, 1, 0);
            Assert.Equal("Login", active[1, 1]);
            Assert.Equal(true, active[2, 2]);
            // Leaving out the sheet gives the same result as position 0.
            Assert.Equal(active, ExcelReader.GetArray(Workbook, 1, 1));
        }

        [Fact]
        public void AnUnknownSheetNameThrows()
        {
            // An unknown sheet name throws a plain Exception with this exact text.
            Exception e = Assert.Throws<Exception>(() => ExcelReader.GetArray(Workbook, 1, 1, "Nope"));
            Assert.Equal("Worksheet with this name does not exist.", e.Message);
        }

        [Fact]
        public void GetDataTableNamesColumnsFromTheFirstRow()
        {
            // The row at the start cell gives the column names, and empty cells below it come back
            // as DBNull.
            DataTable table = ExcelReader.GetDataTable(Workbook, 2, 2, 2);

            Assert.Equal(new[] { "Name", "Count", "Bought", "Note" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName, table.Columns[2].ColumnName, table.Columns[3].ColumnName });
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("PC-2", table.Rows[1]["Name"]);
            Assert.Equal(7.5, table.Rows[1]["Count"]);
            Assert.Equal(DBNull.Value, table.Rows[1]["Note"]);

            // An empty header cell gives a column with a default name.
            table = ExcelReader.GetDataTable(Workbook, 1, 2, 2);
            Assert.Equal(new[] { "Column1", "Name" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });
        }

        [Fact]
        public void GetRaderReadsTheNamedSheetRowByRow()
        {
            // The reader takes its field names from the first row it reads and then yields the one
            // data row.
            using (DbDataReader reader = ExcelReader.GetRader(Workbook, 1, 1, "Users"))
            {
                Assert.Equal("Login", reader.GetName(0));
                Assert.True(reader.Read());
                Assert.Equal("jdoe", reader["Login"]);
                Assert.False(reader.Read());
            }
        }
    }
}
