/*
 * Logs a run named ItamExample in amProcess, reads the workbook's first sheet into a DataTable,
 * writes it to the output file and prints every amProcess row under its column names,
 * tab-separated. A run that completes is closed with prc_End and exit code 0. An exception in the
 * try block is logged with prc_EndError and gives 1, and a wrong argument count gives 2. The
 * connection is closed in finally on both paths.
 */
using System;
using System.Data;
using ITAM.AC;
using ITAM.Load.Excel;
using ITAM.Save;

namespace ITAM.Example
{
    /// <summary>
    /// An ITAM script in short: logs its run in amProcess, copies the first sheet of a workbook to a
    /// delimited file, and prints the runs logged so far.
    /// Usage: ItamExample DATABASE WORKBOOK OUTPUT
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("Usage: ItamExample DATABASE WORKBOOK OUTPUT");
                return 2;
            }
            string database = args[0], workbook = args[1], output = args[2];

            AC50 ac = new AC50(database, "Admin", "");
            // With AMPROCESS_CHECK_NAME, a start made while a run of the same name is still
            // running is logged as refused and returns 0.
            int processId = ac.prc_Start("ItamExample", "Examples", workbook, output, "", ACDb.AMPROCESS_CHECK_NAME, 0);
            try
            {
                DataTable sheet = ExcelReader.GetDataTable(workbook, 1, 1, 1);
                ExportDataTable.Export(sheet, output);
                Console.WriteLine("Wrote " + sheet.Rows.Count + " rows of " + workbook + " to " + output);

                DataTable runs = ac.GetDataTable("SELECT lProcessId, Name, GroupText, dtStart, ilStatus, InputFile FROM amProcess ORDER BY lProcessId");
                foreach (DataColumn column in runs.Columns)
                    Console.Write(column.ColumnName + "\t");
                Console.WriteLine();
                foreach (DataRow row in runs.Rows)
                    Console.WriteLine(string.Join("\t", row.ItemArray));

                ac.prc_End(processId, "", "", "");
                return 0;
            }
            catch (Exception e)
            {
                ac.prc_EndError(processId, "", "", "", e.Message);
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            finally
            {
                ac.AmCloseConnection();
            }
        }
    }
}
