// Small stand-in for the Jet OLE DB Excel provider (Microsoft.Jet.OLEDB.4.0, "Excel 8.0"), a
// Windows component that Mono's System.Data.OleDb cannot reach; the workbook (.xls) is read and
// written through NPOI's HSSF. It holds only the members excel_open_insert (src/FormMain.ExportExcelButtons.cs)
// calls. This file: the command, which runs the two statements the program sends:
//   CREATE TABLE [Sheet] ([Col] VarChar, ...)  adds a sheet whose first row holds the column names;
//   INSERT INTO [Sheet$] VALUES('a', ...)      adds a row under the sheet's last row.
// Each writes the workbook file.
using System.Collections.Generic;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        private readonly string text;
        private readonly OleDbConnection connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            // A null cmdText throws here at once, while OleDbCommand accepts it and fails only
            // when the command is run.
            text = cmdText.Trim();
            this.connection = connection;
        }

        public int ExecuteNonQuery()
        {
            if (text.StartsWith("CREATE TABLE", StringComparison.OrdinalIgnoreCase))
            {
                return CreateTable();
            }
            if (text.StartsWith("INSERT INTO", StringComparison.OrdinalIgnoreCase))
            {
                return Insert();
            }
            throw new NotSupportedException("Unsupported statement: " + text);
        }

        public void Dispose()
        {
        }

        private int CreateTable()
        {
            IWorkbook workbook = connection.OpenWorkbook();
            int close;
            string name = TableName(out close);
            if (workbook.GetSheet(name) != null)
            {
                throw new InvalidOperationException("Table '" + name + "' already exists.");
            }
            List<string> columns = new List<string>();
            foreach (string field in SplitList(Parenthesized(close)))
            {
                string column = field.Trim();
                if (column.StartsWith("["))
                {
                    column = column.Substring(1, column.IndexOf(']') - 1);
                }
                else if (column.IndexOf(' ') > 0)
                {
                    column = column.Substring(0, column.IndexOf(' '));
                }
                columns.Add(column);
            }

            IRow header = workbook.CreateSheet(name).CreateRow(0);
            for (int i = 0; i < columns.Count; i++)
            {
                header.CreateCell(i).SetCellValue(columns[i]);
            }
            connection.Save();
            return 0;
        }

        private int Insert()
        {
            int close;
            string name = TableName(out close);
            if (name.EndsWith("$"))
            {
                name = name.Substring(0, name.Length - 1);
            }
            ISheet sheet = connection.OpenWorkbook().GetSheet(name);
            if (sheet == null)
            {
                throw new InvalidOperationException("Could not find the object '" + name + "'.");
            }
            List<string> values = new List<string>();
            foreach (string field in SplitList(Parenthesized(close)))
            {
                string value = field.Trim();
                if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
                {
                    value = value.Substring(1, value.Length - 2).Replace("''", "'");
                }
                values.Add(value);
            }
            IRow header = sheet.GetRow(0);
            if (header == null || header.LastCellNum != values.Count)
            {
                throw new InvalidOperationException(
                    "Number of query values and destination fields are not the same.");
            }

            IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
            for (int i = 0; i < values.Count; i++)
            {
                row.CreateCell(i).SetCellValue(values[i]);
            }
            connection.Save();
            return 1;
        }

        // The name in the first [...] of the statement; close is the index of its ']'.
        private string TableName(out int close)
        {
            int open = text.IndexOf('[');
            close = open < 0 ? -1 : text.IndexOf(']', open);
            if (close < 0)
            {
                throw new NotSupportedException("Unsupported statement: " + text);
            }
            return text.Substring(open + 1, close - open - 1);
        }

        // What stands between the first '(' after index start and the last ')'.
        private string Parenthesized(int start)
        {
            int open = text.IndexOf('(', start);
            int close = text.LastIndexOf(')');
            if (open < 0 || close < open)
            {
                throw new NotSupportedException("Unsupported statement: " + text);
            }
            return text.Substring(open + 1, close - open - 1);
        }

        // Splits at the commas that stand outside [...] and '...'.
        private static List<string> SplitList(string list)
        {
            List<string> fields = new List<string>();
            bool inBracket = false;
            bool inQuote = false;
            int start = 0;
            for (int i = 0; i < list.Length; i++)
            {
                char c = list[i];
                if (c == '\'' && !inBracket)
                {
                    inQuote = !inQuote;
                }
                else if (c == '[' && !inQuote)
                {
                    inBracket = true;
                }
                else if (c == ']' && !inQuote)
                {
                    inBracket = false;
                }
                else if (c == ',' && !inQuote && !inBracket)
                {
                    fields.Add(list.Substring(start, i - start));
                    start = i + 1;
                }
            }
            fields.Add(list.Substring(start));
            return fields;
        }
    }
}
