/*
 * Runs scoring SQL against the candidate's MySQL database through a connection string given once
 * at construction, opening and disposing a fresh connection on every call. ExecuteScalar returns
 * the first column of the first row as a raw object. GetColumnsData flattens a result set into one
 * string, with '^' between values and '|' between rows.
 */
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MySQL.FindParse.DBPropKey;
using MySql.Data.MySqlClient;
using System;

namespace TALVEVEX.DorsaLin.MySQL.FindParse.ParseParam
{
    public class MySQLParserUtils
    {
        private string connStr;
        private string ConnStr
        {
            get { return connStr; }
            set { connStr = value; }
        }
        private ILogger log = LoggerClient.GetLogger("AccessParserUtils");
        public MySQLParserUtils(string connStr)
        {
            ConnStr = connStr;
        }
          // 字符提取
        public object ExecuteScalar(String sql)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnStr))
            {                
                MySqlCommand command = new MySqlCommand(sql, conn);
                conn.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// 读取特定的列数据
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="columnsName"></param>
        /// <returns></returns>
        public string GetColumnsData(string sql, string columnsName)
        {
            string ret = string.Empty;
            MySqlConnection conn = new MySqlConnection(ConnStr);
            try
            {               
                MySqlCommand command = new MySqlCommand(sql, conn);
                conn.Open();
                MySqlDataReader myReader = null;
                try
                {
                    myReader = command.ExecuteReader();
                }
                catch (Exception ex)
                {                   
                    // The execution error is rewrapped with the SQL text so the failing scoring
                    // query shows in the message; the finally block still disposes the connection.
                    throw new Exception("sql无法执行:" + sql + "," + ex.Message);
                }

                while (myReader.Read())
                {
                    if (string.IsNullOrWhiteSpace(columnsName))
                    {
                        for (int i = 0; i < myReader.FieldCount; i++)
                        {
                            if (myReader[i] is Byte[])
                            {
                                ret += System.Text.Encoding.UTF8.GetString(myReader[i] as Byte[]) + '^';
                            }
                            else
                            {
                                ret += (myReader[i] == System.DBNull.Value ? "NULL" : myReader[i].ToString()) + '^';
                            }
                        }                      
                    }
                    else
                    {
                        // 如果有指定的列名
                        string[] colNameLst = columnsName.Split(new string[] { '^'.ToString() }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string colName in colNameLst)
                        {
                            if (myReader[colName] is Byte[])
                            {
                                ret += System.Text.Encoding.UTF8.GetString(myReader[colName] as Byte[]) + '^';
                            }
                            else
                            {
                                ret += (myReader[colName] == System.DBNull.Value ? "NULL" : myReader[colName].ToString()) + '^';
                            }
                        }                        
                    }
                    // Drops the '^' left after the row's last value and ends the row with '|'.
                    ret = ret.Substring(0, ret.Length - 1) + '|';
                }
            }
            finally
            {
                if (conn != null) conn.Dispose();
            }
            if (ret.Length == 0)
            {
                return ret;
            }
            // Removes the '|' after the last row; the empty case returns early because that
            // Substring length would be negative.
            return ret.Substring(0, ret.Length - 1);
        }
    }
}
