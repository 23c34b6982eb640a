// Small stand-in for the Jet OLE DB Excel provider (Microsoft.Jet.OLEDB.4.0, "Excel 8.0"), a
// Windows component that Mono's System.Data.OleDb cannot reach; the workbook (.xls) is read and
// written through NPOI's HSSF. It holds only the members excel_open_insert (src/FormMain.ExportExcelButtons.cs)
// calls. This file: the connection, which holds the workbook named by "Data Source=" and lists
// its sheets. A missing file opens as an empty workbook and is written by the first command, as
// Jet creates a new workbook.
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        private readonly string path;

        public OleDbConnection(string connectionString)
        {
            path = DataSource(connectionString);
        }

        internal HSSFWorkbook Workbook { get; private set; }

        public void Open()
        {
            if (File.Exists(path))
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    Workbook = new HSSFWorkbook(stream);
                }
            }
            else
            {
                Workbook = new HSSFWorkbook();
            }
        }

        // Jet lists a sheet made by CREATE TABLE twice: the named range "Name" and the sheet
        // "Name$", in name order.
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // restrictions is ignored here and only four columns are filled, while OleDb filters
            // the rows by restrictions and its table rowset also has columns such as TABLE_GUID
            // and DESCRIPTION.
            if (schema != OleDbSchemaGuid.Tables)
            {
                throw new NotSupportedException("Only the table schema is supported.");
            }
            List<string> names = new List<string>();
            for (int i = 0; i < OpenWorkbook().NumberOfSheets; i++)
            {
                string name = Workbook.GetSheetName(i);
                names.Add(name);
                names.Add(name + "$");
            }
            names.Sort(StringComparer.Ordinal);

            DataTable table = new DataTable("Tables");
            table.Columns.Add("TABLE_CATALOG", typeof(string));
            table.Columns.Add("TABLE_SCHEMA", typeof(string));
            table.Columns.Add("TABLE_NAME", typeof(string));
            table.Columns.Add("TABLE_TYPE", typeof(string));
            foreach (string name in names)
            {
                table.Rows.Add(null, null, name, "TABLE");
            }
            return table;
        }

        public void Dispose()
        {
            Workbook = null;
        }

        internal HSSFWorkbook OpenWorkbook()
        {
            if (Workbook == null)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            return Workbook;
        }

        internal void Save()
        {
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                OpenWorkbook().Write(stream);
            }
        }

        // The value of "Data Source=", quoted with ' or " or running to the next ';'.
        private static string DataSource(string connectionString)
        {
            const string key = "Data Source=";
            int start = connectionString.IndexOf(key, StringComparison.OrdinalIgnoreCase);
            if (start < 0)
            {
                throw new ArgumentException("The connection string names no Data Source.");
            }
            start += key.Length;
            while (start < connectionString.Length && connectionString[start] == ' ')
            {
                start++;
            }
            int end;
            if (start < connectionString.Length
                && (connectionString[start] == '\'' || connectionString[start] == '"'))
            {
                end = connectionString.IndexOf(connectionString[start], start + 1);
                start++;
            }
            else
            {
                end = connectionString.IndexOf(';', start);
            }
            if (end < 0)
            {
                end = connectionString.Length;
            }
            return connectionString.Substring(start, end - start).Trim();
        }
    }
}
