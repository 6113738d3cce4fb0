// Stand-in for Microsoft.Office.Interop.Excel, which no registry here serves and whose Excel can't
// run on this machine. It holds only the members that src/Load/Excel/ExcelReader.cs calls, and
// hands the reading of the workbook (.xlsx, .xls) on to the ExcelDataReader package.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ExcelDataReader;

namespace Microsoft.Office.Core
{
    public enum MsoFeatureInstall
    {
        msoFeatureInstallNone = 0
    }
}

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform
    {
        xlWindows = 2
    }

    public enum XlCellType
    {
        xlCellTypeLastCell = 11
    }

    public class Application
    {
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public bool AskToUpdateLinks { get; set; }
        public bool AlertBeforeOverwriting { get; set; }
        public Microsoft.Office.Core.MsoFeatureInstall FeatureInstall { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        static Workbooks()
        {
            // .xls files name their code page; .NET has the legacy ones only through this provider.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// Reads every sheet of the file into memory; throws for a missing file or one that is not
        /// a workbook. The other arguments are taken as Excel takes them and change nothing here.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            Sheets sheets = new Sheets();
            using (FileStream stream = File.OpenRead(Filename))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = ToValue2(reader.GetValue(i));
                        rows.Add(row);
                    }
                    sheets.Add(new Worksheet(reader.Name, rows));
                } while (reader.NextResult());
            }
            return new Workbook(sheets);
        }

        // Value2 holds numbers as double, dates as their OLE Automation number, text and booleans as they are.
        private static object ToValue2(object value)
        {
            if (value is DateTime) return ((DateTime)value).ToOADate();
            if (value is TimeSpan) return ((TimeSpan)value).TotalDays;
            if (value == null || value is string || value is bool) return value;
            return Convert.ToDouble(value);
        }
    }

    public class Workbook
    {
        public Workbook(Sheets sheets)
        {
            Worksheets = sheets;
        }

        public Sheets Worksheets { get; }

        /// <summary>
        /// The reader does not tell which sheet the file marks active, so this is the first.
        /// </summary>
        public object ActiveSheet
        {
            get { return Worksheets[1]; }
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> items = new List<Worksheet>();

        internal void Add(Worksheet sheet)
        {
            items.Add(sheet);
        }

        /// <summary>1-based, as in Excel.</summary>
        public object this[object Index]
        {
            get { return items[Convert.ToInt32(Index) - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class Worksheet
    {
        private readonly List<object[]> rows;

        internal Worksheet(string name, List<object[]> rows)
        {
            Name = name;
            this.rows = rows;
            for (int r = 0; r < rows.Count; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] != null)
                    {
                        LastRow = Math.Max(LastRow, r + 1);
                        LastColumn = Math.Max(LastColumn, c + 1);
                    }
        }

        public string Name { get; }

        internal int LastRow { get; }
        internal int LastColumn { get; }

        /// <summary>Every cell of the sheet, from A1.</summary>
        public Range Cells
        {
            get { return new Range(this, 1, 1, Math.Max(LastRow, 1), Math.Max(LastColumn, 1)); }
        }

        public Range Range
        {
            get { return Cells; }
        }

        internal object GetCell(int row, int column)
        {
            if (row > rows.Count || column > rows[row - 1].Length)
                return null;
            return rows[row - 1][column - 1];
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int firstRow, firstColumn, lastRow, lastColumn;

        internal Range(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            this.firstRow = firstRow;
            this.firstColumn = firstColumn;
            this.lastRow = lastRow;
            this.lastColumn = lastColumn;
        }

        /// <summary>One cell, by row and column counted from the range's first cell, both 1-based.</summary>
        public Range this[int RowIndex, int ColumnIndex]
        {
            get
            {
                int row = firstRow + RowIndex - 1, column = firstColumn + ColumnIndex - 1;
                return new Range(sheet, row, column, row, column);
            }
        }

        /// <summary>The block that spans both ranges.</summary>
        public Range this[Range Cell1, Range Cell2]
        {
            get
            {
                return new Range(sheet, Math.Min(Cell1.firstRow, Cell2.firstRow), Math.Min(Cell1.firstColumn, Cell2.firstColumn),
                    Math.Max(Cell1.lastRow, Cell2.lastRow), Math.Max(Cell1.lastColumn, Cell2.lastColumn));
            }
        }

        /// <summary>xlCellTypeLastCell: the cell at the sheet's last used row and column.</summary>
        public Range SpecialCells(XlCellType Type, object Value)
        {
            int row = Math.Max(sheet.LastRow, 1), column = Math.Max(sheet.LastColumn, 1);
            return new Range(sheet, row, column, row, column);
        }

        /// <summary>
        /// The range's values as a 1-based object[rows, columns]; empty cells are null. A range of
        /// one cell gives its value alone, as Excel does.
        /// </summary>
        public object Value2
        {
            get
            {
                if (firstRow == lastRow && firstColumn == lastColumn)
                    return sheet.GetCell(firstRow, firstColumn);
                object[,] values = (object[,])Array.CreateInstance(typeof(object),
                    new int[] { lastRow - firstRow + 1, lastColumn - firstColumn + 1 }, new int[] { 1, 1 });
                for (int r = firstRow; r <= lastRow; r++)
                    for (int c = firstColumn; c <= lastColumn; c++)
                        values[r - firstRow + 1, c - firstColumn + 1] = sheet.GetCell(r, c);
                return values;
            }
        }
    }
}
