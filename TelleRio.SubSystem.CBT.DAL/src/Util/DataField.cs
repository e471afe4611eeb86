/*
 * Describes one database column as a name paired with a System.Data.DbType, with static factories
 * for the types the table definitions use, such as String, Int32, Single and DateTime. Table
 * structure classes return arrays of these from GetFields, and GetFieldNames reduces such a
 * sequence to its names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace TelleRio.SubSystem.CBT.DAL.Util
{
    /// <summary>
    /// 数据库中的一个字段元数据
    /// </summary>
    public class DataField
    {
        /// <summary>
        /// 字段的名字
        /// </summary>
        public String Name;


        /// <summary>
        /// 字段的数据库类型
        /// </summary>
        public DbType DbType;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DataField()
        { 
                        
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataField(String name, DbType dbType)
        {
            Name = name;
            DbType = dbType;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataField(String name)
        {
            // When only a name is given, the column is assumed to be a string.
            Name = name;
            DbType = DbType.String;
        }

        /// <summary>
        /// Each Make*Field factory is shorthand for the two-argument constructor with a fixed
        /// DbType. For example, MakeSingleField("DURATION") gives Name "DURATION" and
        /// DbType.Single.
        /// </summary>
        public static DataField MakeStringField(string name)
        {
            return new DataField(name, DbType.String);
        }

        public static DataField MakeIntegerField(string name)
        {
            return new DataField(name, DbType.Int32);
        }

        public static DataField MakeSingleField(string name)
        {
            return new DataField(name, DbType.Single);
        }

        public static DataField MakeBooleanField(string name)
        {
            return new DataField(name, DbType.Boolean);
        }

        public static DataField MakeBinaryField(string name)
        {
            return new DataField(name, DbType.Binary);
        }

        public static DataField MakeDateTimeField(string name)
        {
            return new DataField(name, DbType.DateTime);
        }

        public static IEnumerable<String> GetFieldNames(IEnumerable<DataField> fields)
        {
            // Names are copied into a new list in input order, so renaming a field later does not
            // change the result. An empty input gives an empty list.
            List<string> result = new List<string>();
            foreach (DataField field in fields)
            {
                result.Add(field.Name);
            }
            return result;
        }
    }
}
