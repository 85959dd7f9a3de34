// Stand-in for the old `Excel` namespace of ExcelDataReader (IExcelDataReader,
// ExcelReaderFactory.CreateOpenXmlReader, AsDataSet): called members only, handing on to the real
// ExcelDataReader 3.6.0 package (namespace ExcelDataReader). AsDataSet, which lives in a package not
// to be had here, is written over the real reader: one table per sheet, one row per sheet row.
using System;
using System.Data;
using System.IO;
using System.Text;

namespace Excel
{
    public interface IExcelDataReader
    {
        DataSet AsDataSet();
    }

    public static class ExcelReaderFactory
    {
        public static IExcelDataReader CreateOpenXmlReader(Stream fileStream)
        {
            // .NET has only a few encodings built in; the reader asks for the Windows code pages.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            return new OpenXmlReader(ExcelDataReader.ExcelReaderFactory.CreateOpenXmlReader(fileStream));
        }
    }

    sealed class OpenXmlReader : IExcelDataReader
    {
        readonly ExcelDataReader.IExcelDataReader reader;
        public OpenXmlReader(ExcelDataReader.IExcelDataReader reader) { this.reader = reader; }

        public DataSet AsDataSet()
        {
            DataSet set = new DataSet();
            do
            {
                DataTable table = new DataTable(reader.Name);
                for (int i = 0; i < reader.FieldCount; i++) table.Columns.Add(null, typeof(object));
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++) row[i] = reader.GetValue(i) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
                set.Tables.Add(table);
            } while (reader.NextResult());
            return set;
        }
    }
}
