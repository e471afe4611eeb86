/*
 * Represents a name/value setting row and maps data reader rows into it the same way the other
 * entities do. It also has a helper that gathers the SID of every CBT_TR_TESTING in a sequence.
 */
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// CBT_TR_SETTING_ENTRY表记录（参数配置项）映射类型
    /// </summary>
    /// <remarks>Table Comments：参数配置项</remarks>
    public class CBT_TR_SETTING_ENTRY
    {

        public CBT_TR_SETTING_ENTRY()
            : base()
        { }

        public CBT_TR_SETTING_ENTRY(string paramName, string paramValue)
        {
            PARAM_NAME = paramName;
            PARAM_VALUE = paramValue;
        }

        /// <summary>
        /// 获取或设置（字段【PARAM_NAME】，字符串，索引，非空）
        /// [PARAM_NAME]，AnonyComments：参数项名称
        /// </summary>
        public virtual string PARAM_NAME { get; set; }

        /// <summary>
        /// 获取或设置（字段【PARAM_VALUE】，字符串，默认，非空）
        /// [PARAM_VALUE]，AnonyComments：参数项值
        /// </summary>
        public virtual string PARAM_VALUE { get; set; }





        #region MapEntity 映射方法

        /// <summary>
        /// 从数据库读取器映射新的实体类型
        /// </summary>
        public static CBT_TR_SETTING_ENTRY ReadFromDataReader(IDataReader reader)
        {
            // The reader's current row must expose PARAM_NAME and PARAM_VALUE columns.
            return new CBT_TR_SETTING_ENTRY
            {
              PARAM_NAME = SQLValue.GetString(reader["PARAM_NAME"])
            , PARAM_VALUE = SQLValue.GetString(reader["PARAM_VALUE"])
            };
        }

        /// <summary>
        /// 读取数据库表当前记录并产生实体记录
        /// </summary>
        public static CBT_TR_SETTING_ENTRY MakeFromDataReader(IDataReader reader)
        {
            // Advances the reader one row and returns null once no rows remain.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// 遍历数据库表当前结果集的全部记录并产生实体记录结果集
        /// </summary>
        public static List<CBT_TR_SETTING_ENTRY> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_SETTING_ENTRY> ret = new List<CBT_TR_SETTING_ENTRY>();

            // Reads every row that is left; rows already consumed are not included.
            while (reader.Read())
            {
                ret.Add(ReadFromDataReader(reader));
            }

            return ret;
        }

        #endregion MapEntity 映射方法

        /// <summary>
        /// 获取每个测试实体的SID
        /// </summary>
        public static List<string> GetSIDs(IEnumerable<CBT_TR_TESTING> entities)
        {
            // Keeps the input order and any duplicates, and an empty sequence gives an empty list.
            List<string> ret = new List<string>();

            foreach (CBT_TR_TESTING item in entities)
            {
                ret.Add(item.SID);
            }

            return ret;
        }

    }

}
