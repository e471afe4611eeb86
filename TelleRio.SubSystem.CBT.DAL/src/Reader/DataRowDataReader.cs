/*
 * Exposes chosen DataRows as a forward-only reader. It copies them into an empty clone of their
 * table, keeping its columns, and wraps that copy's reader.
 */
using System.Data;

namespace TelleRio.SubSystem.CBT.DAL.Reader
{
    /// <summary>
    /// 对数据表中选出的数据行进行只读遍历的数据读取器，列结构取自数据表。
    /// </summary>
    public class DataRowDataReader : CustomDataReaderBase
    {
        public DataRowDataReader(DataTable dataTable, DataRow[] dataRows)
            : base(MakeDataReader(dataTable, dataRows))
        {
        }

        private static IDataReader MakeDataReader(DataTable dataTable, DataRow[] dataRows)
        {
            DataTable rowTable = dataTable.Clone();
            foreach (DataRow row in dataRows)
            {
                // ImportRow copies each row, so later edits to the source rows do not reach this
                // reader.
                rowTable.ImportRow(row);
            }
            return rowTable.CreateDataReader();
        }
    }
}
