// A stand-in for ExcelDataReader.DataSet, written from its callers (FileIO.cs, OverlayIO.cs): AsDataSet over the served ExcelDataReader.
using System;
using System.Data;

namespace ExcelDataReader
{
    public static class ExcelDataReaderExtensions
    {
        /// <summary>
        /// Reads every sheet into a DataTable named as the sheet, one row a sheet row, with
        /// columns Column0, Column1, ... as wide as the widest row; empty cells are DBNull.
        /// </summary>
        public static DataSet AsDataSet(this IExcelDataReader self)
        {
            DataSet ds = new DataSet();
            do
            {
                DataTable t = new DataTable(self.Name);
                while (self.Read())
                {
                    while (t.Columns.Count < self.FieldCount)
                        t.Columns.Add("Column" + t.Columns.Count, typeof(object));
                    DataRow row = t.NewRow();
                    for (int i = 0; i < self.FieldCount; i++)
                        row[i] = self.GetValue(i) ?? DBNull.Value;
                    t.Rows.Add(row);
                }
                ds.Tables.Add(t);
            } while (self.NextResult());
            return ds;
        }
    }
}
