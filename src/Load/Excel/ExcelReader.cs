/*
 * Reads a block of cell values from an Excel workbook through Excel's COM automation and returns
 * it as a 2-D array, a DataTable, or a data reader over that table. Each public entry point calls
 * OpenApp, which starts a hidden Excel instance, opens the workbook and picks a sheet by position,
 * by name, or the active sheet when the position is 0. GetData reads from the start cell to the
 * sheet's last used cell. GetTable turns that block into a table whose first row supplies the
 * column names. Each public path calls CleanUp after reading, which quits Excel and drops the COM
 * references.
 */
using System;
using System.Reflection;
using System.Data;
using System.Data.Common;

namespace ITAM.Load.Excel
{
    using Excel = Microsoft.Office.Interop.Excel;

    public static class ExcelReader
    {
        public static Object[,] GetArray(string FilePath, int startCol, int startRow)
        {
            // A sheet position of 0 means the active sheet, not a numbered one.
            return GetArray(FilePath, startCol, startRow, 0);
        }

        public static Object[,] GetArray(string FilePath, int startCol, int startRow, int sheetPos)
        {
            Object[,] data = null;
            ExcelApp excelApp = OpenApp(FilePath, sheetPos);

            data = excelApp.GetData(startCol, startRow);

            excelApp.CleanUp();

            return data;
        }

        public static Object[,] GetArray(string FilePath, int startCol, int startRow, string sheetName)
        {
            Object[,] data = null;
            ExcelApp excelApp = OpenApp(FilePath, sheetName);

            data = excelApp.GetData(startCol, startRow);

            excelApp.CleanUp();

            return data;
        }

        public static DataTable GetDataTable(string FilePath, int startCol, int startRow)
        {
            return GetDataTable(FilePath, startCol, startRow, 0);
        }

        public static DataTable GetDataTable(string FilePath, int startCol, int startRow, int sheetPos)
        {
            DataTable dtRange = null;
            ExcelApp excelApp = OpenApp(FilePath, sheetPos);

            dtRange = excelApp.GetTable(startCol, startRow);

            excelApp.CleanUp();

            return dtRange;
        }

        public static DataTable GetDataTable(string FilePath, int startCol, int startRow, string sheetName)
        {
            DataTable dtRange = null;
            ExcelApp excelApp = OpenApp(FilePath, sheetName);

            dtRange = excelApp.GetTable(startCol, startRow);

            excelApp.CleanUp();

            return dtRange;
        }

        public static DbDataReader GetRader(string FilePath, int startCol, int startRow)
        {
            DataTable dtRange = GetDataTable(FilePath, startCol, startRow, 0);

            // CreateDataReader reads the in-memory table, so the reader works after Excel has been
            // quit; the whole range is loaded before the first row is read.
            return dtRange.CreateDataReader();
        }

        public static DbDataReader GetRader(string FilePath, int startCol, int startRow, int sheetPos)
        {
            DataTable dtRange = GetDataTable(FilePath, startCol, startRow, sheetPos);

            return dtRange.CreateDataReader();
        }

        public static DbDataReader GetRader(string FilePath, int startCol, int startRow, string sheetName)
        {
            DataTable dtRange = GetDataTable(FilePath, startCol, startRow, sheetName);

            return dtRange.CreateDataReader();
        }

        private static ExcelApp OpenApp(string FilePath, int sheetPos)
        {
            ExcelApp excelApp = new ExcelApp();

            excelApp.OpenWorkbook(FilePath);
            // Any value other than 0 goes to Worksheets[], which is 1-based in Excel, so 1 is the
            // first sheet in tab order.
            if (sheetPos == 0)
            {
                excelApp.OpenWorksheetActive();
            }

            else
            {
                excelApp.OpenWorksheet(sheetPos);
            }

            return excelApp;
        }

        private static ExcelApp OpenApp(string FilePath, string sheetName)
        {
            ExcelApp excelApp = new ExcelApp();

            excelApp.OpenWorkbook(FilePath);
            excelApp.OpenWorksheet(sheetName);

            return excelApp;
        }

        /// <summary>
        /// Holds one Excel application, workbook and worksheet. OpenWorkbook must run before any
        /// OpenWorksheet call, and a sheet must be chosen before GetData or GetTable.
        /// </summary>
        private class ExcelApp
        {
            private Excel.Application excel_app;
            private Excel.Workbook excel_wb;
            private Excel.Worksheet excel_ws;

            public ExcelApp()
            {

            }

            /// <summary>
            /// The finalizer also calls CleanUp, so a second call must do nothing harmful; fields
            /// that are already null skip their steps.
            /// </summary>
            ~ExcelApp()
            {
                CleanUp();
            }

            public void CleanUp()
            {
                if (excel_wb != null)
                {
                    excel_wb = null;
                }

                if (excel_ws != null)
                {
                    excel_ws = null;
                }

                if (excel_app != null)
                {
                    try
                    {
                        // Any exception from Quit is swallowed, so the reference is still cleared
                        // and the collection below still runs.
                        excel_app.Quit();
                    }
                    catch { }

                    excel_app = null;
                }

                // Forcing a collection lets the dropped COM wrappers be finalized, which releases
                // their references to the Excel process.
                GC.Collect();
            }

            public void OpenWorkbook(string WorkbookPath)
            {
                // Each call starts a new Excel instance. It is hidden, and alerts and link prompts
                // are off, so opening the file does not stop at a dialog.
                excel_app = new Excel.Application();
                excel_app.Visible = false;
                excel_app.DisplayAlerts = false;
                excel_app.AskToUpdateLinks = false;
                excel_app.AlertBeforeOverwriting = false;
                // msoFeatureInstallNone keeps Excel from trying to install missing features on
                // demand.
                excel_app.FeatureInstall = Microsoft.Office.Core.MsoFeatureInstall.msoFeatureInstallNone;

                // The second argument (false) leaves external links un-updated; the third (false)
                // does not open the file read-only; the eighth is the file's origin.
                excel_wb = excel_app.Workbooks.Open(
                            WorkbookPath,
                            false,
                            false,
                            Type.Missing,
                            "",
                            Type.Missing,
                            Type.Missing,
                            Excel.XlPlatform.xlWindows,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing);
            }

            public void OpenWorksheetActive()
            {
                // ActiveSheet can be a chart sheet, in which case this cast throws.
                excel_ws = (Excel.Worksheet)excel_wb.ActiveSheet;
            }

            public void OpenWorksheet(int Position)
            {
                excel_ws = (Excel.Worksheet)excel_wb.Worksheets[Position];
            }

            public void OpenWorksheet(string Name)
            {
                excel_ws = null;

                foreach (Excel.Worksheet worksheet in excel_wb.Worksheets)
                {
                    // The comparison is ordinal and case-sensitive, so "Data" does not match
                    // "data".
                    if (worksheet.Name == Name)
                    {
                        excel_ws = worksheet;
                        break;
                    }
                }

                if (excel_ws == null)
                {
                    throw new Exception("Worksheet with this name does not exist.");
                }
            }

            public Object[,] GetData(int startCol, int startRow)
            {
                // Cells takes the row first, then the column, both 1-based; the range runs from
                // the start cell to the sheet's last used cell. A range of one cell gives its value
                // alone, which is put in a 1-based array of one cell.
                Object value = excel_ws.Range[
                                excel_ws.Cells[startRow, startCol],
                                excel_ws.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell, Type.Missing)].Value2;
                // Value2 gives raw values, so dates arrive as serial numbers (doubles). For
                // example, start column 2 and start row 3 with last used cell E10 give a range of
                // 8 rows by 4 columns, returned as an array indexed [1..8, 1..4].
                if (value is Object[,])
                    return (Object[,])value;
                // The array gets lower bounds of 1, matching the multi-cell case, so GetTable and
                // other callers can index both cases alike.
                Object[,] cell = (Object[,])Array.CreateInstance(typeof(Object), new int[] { 1, 1 }, new int[] { 1, 1 });
                cell[1, 1] = value;
                return cell;

            }

            public DataTable GetTable(int startCol, int startRow)
            {
                DataTable dtRange = new DataTable();
                Object[,] arData = GetData(startCol, startRow);

                // Dimension 0 holds rows and dimension 1 holds columns.
                int firstRow = arData.GetLowerBound(0), lastRow = arData.GetUpperBound(0);
                int firstCol = arData.GetLowerBound(1), lastCol = arData.GetUpperBound(1);

                for (int i = firstCol; i <= lastCol; i++)
                {
                    DataColumn dColumn = new DataColumn();

                    // An empty header cell gives an empty name, which the table replaces with a
                    // default one (Column1, ...).
                    dColumn.ColumnName = Convert.ToString(arData[firstRow, i]);
                    // The column type is Object because one column can mix strings, doubles and
                    // booleans.
                    dColumn.DataType = typeof(Object);

                    // Two header cells with the same text make Add throw a DuplicateNameException.
                    dtRange.Columns.Add(dColumn);
                }

                // Data starts on the row after the header. A range of one row gives columns but no
                // rows.
                for (int j = firstRow + 1; j <= lastRow; j++)
                {
                    DataRow dRow = dtRange.NewRow();

                    for (int i = firstCol; i <= lastCol; i++)
                    {
                        // The table's columns are 0-based while the array's columns start at
                        // firstCol, so with firstCol 1 the array column 3 lands in table column 2.
                        dRow[i - firstCol] = arData[j, i];
                    }

                    dtRange.Rows.Add(dRow);
                }

                return dtRange;
            }
        }
    }
}
