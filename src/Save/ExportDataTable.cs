/*
 * Writes a DataTable to a delimited text file, first a line of column names and then one line per
 * row. A nested Config holds the encoding, delimiter, quote and escape strings, quoting switches
 * and an optional date format; the two-argument Export just passes a default Config. The Config
 * constructors turn the delimiter enum into its string through the shared private helper. Rows go
 * into a StringBuilder that is written out whenever it passes about a million characters, and once
 * more after the last row.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

/** CSV file Export utilities
 * http://support.microsoft.com/kb/301297
 * 
 */
namespace ITAM.Save
{ 
    public class ExportDataTable
    { 
        /// <summary>
        /// Complete configuration to pass to "Export".
        /// </summary>
        public class Config
        {
            /// <summary>
            /// StreamWriter writes this encoding's byte order mark at the start of the new file
            /// when the encoding defines one, as UTF-16 does.
            /// </summary>
            public Encoding enc = Encoding.Unicode;
            /// <summary>
            /// The default is a tab, so a plain Config produces tab-separated output.
            /// </summary>
            public string delimiter = enumDelimiter_GetDelim(enumDelimiter.Tab);
            public string quote = "\"";
            /// <summary>
            /// The escape string goes in front of each quote found inside a quoted value; with both
            /// defaults a " inside a value becomes "".
            /// </summary>
            public string escape = "\"";
            public bool quote_always = false;
            /// <summary>
            /// With the default true, header cells and cells of string columns are quoted even when
            /// their text has no special characters.
            /// </summary>
            public bool quote_string = true;
            /// <summary>
            /// An empty string means DateTime cells use their default ToString(), which depends on
            /// the current culture.
            /// </summary>
            public string dateformat = "";

            public Config() { }

            public Config(Encoding enc)
            {
                this.enc = enc;
            }

            public Config(Encoding enc, String delimiter)
            {
                this.enc = enc;
                this.delimiter = delimiter;
            }

            /// <summary>
            /// When no separate escape is given, the quote is its own escape, so embedded quotes
            /// are doubled.
            /// </summary>
            public Config(Encoding enc, String delimiter, String quote)
            {
                this.enc = enc;
                this.delimiter = delimiter;
                this.quote = quote;
                this.escape = quote;
            }

            public Config(Encoding enc, String delimiter, String quote, String escape)
            {
                this.enc = enc;
                this.delimiter = delimiter;
                this.quote = quote;
                this.escape = escape;
            }

            public Config(Encoding enc, String delimiter, String quote, String escape, bool quote_always)
            {
                this.enc = enc;
                this.delimiter = delimiter;
                this.quote = quote;
                this.escape = escape;
                this.quote_always = quote_always;
            }

            public Config(Encoding enc, String delimiter, String quote, String escape, bool quote_always, bool quote_string)
            {
                this.enc = enc;
                this.delimiter = delimiter;
                this.quote = quote;
                this.escape = escape;
                this.quote_always = quote_always;
                this.quote_string = quote_string;
            }

            public Config(Encoding enc, String delimiter, String quote, String escape, bool quote_always, bool quote_string, String dateformat)
            {
                this.enc = enc;
                this.delimiter = delimiter;
                this.quote = quote;
                this.escape = escape;
                this.quote_always = quote_always;
                this.quote_string = quote_string;
                this.dateformat = dateformat;
            }

            /// <summary>
            /// Convenience overload with a enumDelimiter
            /// </summary>
            public Config(Encoding enc, enumDelimiter delimiter, String quote)
            {
                this.enc = enc;
                this.delimiter = enumDelimiter_GetDelim(delimiter);
                this.quote = quote;
                this.escape = quote;
            }

            /// <summary>
            /// Convenience overload with a enumDelimiter
            /// </summary>
            public Config(Encoding enc, enumDelimiter delimiter, String quote, String escape)
            {
                this.enc = enc;
                this.delimiter = enumDelimiter_GetDelim(delimiter);
                this.quote = quote;
                this.escape = escape;
            }

            /// <summary>
            /// Convenience overload with a enumDelimiter
            /// </summary>
            public Config(Encoding enc, enumDelimiter delimiter, String quote, String escape, bool quote_always)
            {
                this.enc = enc;
                this.delimiter = enumDelimiter_GetDelim(delimiter);
                this.quote = quote;
                this.escape = escape;
                this.quote_always = quote_always;
            }

            /// <summary>
            /// Convenience overload with a enumDelimiter
            /// </summary>
            public Config(Encoding enc, enumDelimiter delimiter, String quote, String escape, bool quote_always, bool quote_string)
            {
                this.enc = enc;
                this.delimiter = enumDelimiter_GetDelim(delimiter);
                this.quote = quote;
                this.escape = escape;
                this.quote_always = quote_always;
                this.quote_string = quote_string;
            }

            /// <summary>
            /// Convenience overload with a enumDelimiter
            /// </summary>
            public Config(Encoding enc, enumDelimiter delimiter, String quote, String escape, bool quote_always, bool quote_string, String dateformat)
            {
                this.enc = enc;
                this.delimiter = enumDelimiter_GetDelim(delimiter);
                this.quote = quote;
                this.escape = escape;
                this.quote_always = quote_always;
                this.quote_string = quote_string;
                this.dateformat = dateformat;
            }
        }

        public enum enumDelimiter { Tab = 0, Comma = 1 }

        /// <summary>
        /// A value outside the two named cases, such as (enumDelimiter)5, falls to the default
        /// branch and gives a tab.
        /// </summary>
        private static string enumDelimiter_GetDelim(enumDelimiter delimiter)
        {
            string delim = "";
            switch (delimiter)
            {
                case enumDelimiter.Tab: 
                    { delim = "\t"; break; }
                case enumDelimiter.Comma: 
                    { delim = ","; break; }
                default : 
                    { delim = "\t"; break; }
            }
            return delim;
        }

        /// <summary>
        /// Export the contents of a DataTable to a TSV file (fastest with default parameters - overload available)
        /// </summary>
        /// <param name="tbl">DataTable whose columns and rows are written.</param>
        /// <param name="output_file"></param>
        public static void Export(DataTable tbl, string output_file)
        {
            // Uses the Config defaults: UTF-16, tab delimiter, double quotes and doubled-quote
            // escaping.
            Export(tbl, output_file, new Config());
        }

        /// <summary>
        /// Export the contents of a DataTable to a delimited file using the given configuration.
        /// </summary>
        public static void Export(DataTable tbl, string output_file, Config cfg)
        {//http://support.microsoft.com/kb/301297

            // Built once and used in every Replace below; with the defaults it is "" and replaces
            // each " in a quoted value.
            string escQuote = cfg.escape + cfg.quote;

            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                // File.OpenWrite does not truncate an existing file, so without this delete a
                // shorter export would leave the old file's trailing bytes behind.
                if (File.Exists(output_file))
                {
                    File.Delete(output_file);
                }

                // GetDirectoryName gives an empty string for a bare file name and null for a root
                // path. The IsNullOrEmpty check skips directory creation in both cases.
                string dir = Path.GetDirectoryName(output_file);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                //http://support.microsoft.com/kb/301297
                fs = File.OpenWrite(output_file);
                sw = new StreamWriter(fs, cfg.enc);

                //write header names
                StringBuilder sb_data = new StringBuilder();
                int i = 0; string s;
                // The header always reflects tbl.Columns in order, and the row loop below walks
                // the same collection, so values line up with their names.
                foreach (DataColumn t in tbl.Columns)
                {
                    if (i > 0)
                    {
                        sb_data.Append(cfg.delimiter);
                    }
                    s = t.ColumnName;
                    // Unlike the row rule, this test ignores column type: with quote_string set,
                    // every header name is quoted.
                    if (cfg.quote_string || cfg.quote_always || s.Contains(cfg.quote) || s.Contains(cfg.delimiter) || s.Contains('\n') || s.Contains('\r'))
                    {
                        sb_data.Append(cfg.quote);
                        sb_data.Append(s.Replace(cfg.quote, escQuote));
                        sb_data.Append(cfg.quote);
                    }
                    else
                    {
                        sb_data.Append(s);
                    }
                    i++;
                }
                // The header line goes straight to the writer, so the StringBuilder is replaced
                // before it collects rows.
                sw.WriteLine(sb_data);


                sb_data = new StringBuilder();

                //write rows of records
                bool IsString; string tmpVal;
                foreach (DataRow r in tbl.Rows)
                {
                    // The size is tested before each row is added, so the buffer can go past
                    // 1,048,576 characters by up to one row before it is written.
                    if (sb_data.Length > 1048576)
                    {
                        sw.Write(sb_data);
                        sb_data = new StringBuilder();
                    }

                    i = 0;
                    foreach (DataColumn c in tbl.Columns)
                    {
                        IsString = c.DataType == typeof(string);
                        if (i > 0)
                        {
                            sb_data.Append(cfg.delimiter);
                        }
                        tmpVal = "";
                        // A DBNull cell becomes an empty string. In a string column with
                        // quote_string set, that empty text is still quoted as "", while in other
                        // columns it stays as nothing between delimiters.
                        if (r.IsNull(c))
                        {
                            tmpVal = "";
                        }
                        else if (IsString)
                        {
                            tmpVal = (string)(r[c]);
                        }
                        else if (c.DataType == typeof(Guid))
                        {
                            // Guids are written upper-case inside braces, for example {0A1B...},
                            // not in the lower-case, brace-less default form.
                            tmpVal = "{" + ((Guid)r[c]).ToString().ToUpper() + "}";
                        }
                        else if (c.DataType == typeof(DateTime))
                        {
                            if (cfg.dateformat == "")
                            {
                                tmpVal = r[c].ToString();
                            }
                            else
                            {
                                // The format string goes to DateTime.ToString, so a value such as
                                // "yyyy-MM-dd" writes a cell like 2001-02-03.
                                tmpVal = ((DateTime)r[c]).ToString(cfg.dateformat);
                            }
                        }
                        else
                        {
                            // All other types, numbers included, use their culture-dependent
                            // ToString(); a decimal comma can then trigger quoting when the
                            // delimiter is a comma.
                            tmpVal = r[c].ToString();
                        }

                        // A value is quoted when quote_always is set, when it is a string column
                        // and quote_string is set, or when its text contains the quote, the
                        // delimiter or a line break. Non-string values are left bare unless one of
                        // these holds.
                        if (cfg.quote_always || ((cfg.quote_string && IsString) || tmpVal.Contains(cfg.quote) || tmpVal.Contains(cfg.delimiter) || tmpVal.Contains('\n') || tmpVal.Contains('\r')))
                        {
                            // Example with the defaults: the text He said "hi" is written as "He
                            // said ""hi""".
                            sb_data.Append(cfg.quote); sb_data.Append(tmpVal.Replace(cfg.quote, escQuote)); sb_data.Append(cfg.quote);
                        }
                        else
                        {
                            sb_data.Append(tmpVal);
                        }
                        i++;
                    }
                    // Rows end with Environment.NewLine through AppendLine. The header line ends
                    // with the writer's NewLine, which has the same default.
                    sb_data.AppendLine();
                }

                // Writes whatever remains after the last threshold check, or the whole body if it
                // never reached the threshold.
                sw.Write(sb_data);

                // Finally close the file
                sw.Close();
                // Setting both references to null after a normal close keeps the finally block
                // from closing them a second time.
                sw = null;
                fs.Close();
                fs = null;
            }
            finally
            {
                // Reached with non-null references only when an exception came before the normal
                // close, so the file handle is still released in that case.
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
        }
    }
}
