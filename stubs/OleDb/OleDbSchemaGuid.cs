// Small stand-in for the Jet OLE DB Excel provider (Microsoft.Jet.OLEDB.4.0, "Excel 8.0"), a
// Windows component that Mono's System.Data.OleDb cannot reach; the workbook (.xls) is read and
// written through NPOI's HSSF. It holds only the members excel_open_insert (src/FormMain.ExportExcelButtons.cs)
// calls. This file: the schema name the method asks the connection for, the list of tables.

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        // The value of OLE DB's DBSCHEMA_TABLES.
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }
}
