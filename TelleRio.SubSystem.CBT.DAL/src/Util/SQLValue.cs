/*
 * Converts between values read from ADO.NET and CLR values, in both directions. It uses sentinels
 * where a type cannot hold null: int.MinValue, Single.NaN and DateTime.MinValue. The Get* methods
 * treat both null and DBNull as empty and return the sentinel, or null for reference and nullable
 * types. The From* methods turn a sentinel back into null before the value goes to a command
 * parameter. A GetInt result passed to FromInt therefore round-trips null correctly. The remaining
 * helpers read one field from a data reader by unboxing cast, or map a DbType to a CLR type.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TelleRio.SubSystem.CBT.DAL.Util
{
    /// <summary>
    /// 数据库字段值
    /// </summary>
    public static class SQLValue
    {
        /// <summary>
        /// 整型空值
        /// </summary>
        public static readonly int INTEGER_VALUE_NULL = int.MinValue;
        /// <summary>
        /// 单精度浮点型空值
        /// </summary>
        public static readonly Single SINGLE_VALUE_NULL = Single.NaN;
        /// <summary>
        /// 日期型空值
        /// </summary>
        public static readonly DateTime DATETIME_VALUE_NULL = DateTime.MinValue;

        /// <summary>
        /// 获取数据库字符串值
        /// </summary>
        /// <param name="o">数据库返回值</param>
        /// <returns>字符串，空返回null</returns>
        public static string GetString(object o)
        {
            // Both a C# null and DBNull.Value give null; any other value goes through
            // Convert.ToString, so an int 5 becomes "5".
            return (o == null || DBNull.Value.Equals(o)) ? null : Convert.ToString(o);
        }
        /// <summary>
        /// 获取数据库布尔值
        /// </summary>
        /// <param name="o">数据库返回值</param>
        /// <returns>布尔值，空抛出异常</returns>
        public static bool GetBoolean(object o)
        {
            if (o == null || DBNull.Value.Equals(o))
            {
                // bool has no sentinel, so an empty value throws an ArgumentNullException with no
                // parameter name, and the caller has to handle it.
                throw new ArgumentNullException();
            }
            else
            {
                return Convert.ToBoolean(o);
            }
        }
        /// <summary>
        /// 获取数据库整型值
        /// </summary>
        /// <param name="o">数据库返回值</param>
        /// <returns>整型值，空返回int.MinValue</returns>
        public static int GetInt(object o)
        {
            // DBNull gives -2147483648. A decimal 2.5 gives 2, because Convert.ToInt32 rounds
            // halves to the nearest even number. A bigint of 3000000000 throws OverflowException.
            return (o == null || DBNull.Value.Equals(o)) ? (SQLValue.INTEGER_VALUE_NULL) : Convert.ToInt32(o);
        }
        /// <summary>
        /// 获取可空的数据库整型值
        /// </summary>
        /// <param name="o">数据库返回值</param>
        /// <returns>整型值，空返回null</returns>
        public static int? GetIntWithNull(object o)
        {
            // Unlike GetInt, an empty value gives null, so a real int.MinValue in the database
            // stays distinct from a missing one.
            return (o == null || DBNull.Value.Equals(o)) ? null : (int?)Convert.ToInt32(o);
        }
        /// <summary>
        /// 获取数据库浮点类型值
        /// </summary>
        /// <param name="o">数据库返回值</param>
        /// <returns>浮点类型值，空返回Float.NaN</returns>
        public static Single GetSingle(object o)
        {
            // The NaN sentinel never compares equal to itself, so callers must test the result
            // with Single.IsNaN, not ==.
            return (o == null || DBNull.Value.Equals(o)) ? (SQLValue.SINGLE_VALUE_NULL) : Convert.ToSingle(o);
        }
        /// <summary>
        /// 获取数据库二进制值
        /// </summary>
        /// <param name="o">数据库返回值</param>
        /// <returns>二进制值，空返回null</returns>
        public static byte[] GetBinary(object o)
        {
            // A non-null value that is not a byte[] throws InvalidCastException, since this is a
            // cast and not a conversion.
            return (o == null || DBNull.Value.Equals(o)) ? null : (byte[])o;
        }
        /// <summary>
        /// 将整型型值转为数据库字段对应的值
        /// </summary>
        /// <param name="value">整型值</param>
        /// <returns>null或真实数据</returns>
        public static object FromInt(int value)
        {
            // A real value of int.MinValue cannot be stored through this method; it always becomes
            // null.
            return value == int.MinValue ? (object)null : (object)value;
        }
        /// <summary>
        /// 将浮点型值转为数据库字段对应的值
        /// </summary>
        /// <param name="value">浮点型值</param>
        /// <returns>null或真实数据</returns>
        public static object FromSingle(Single value)
        {
            // Uses IsNaN because NaN == NaN is false, so an equality test would never detect the
            // sentinel.
            return Single.IsNaN(value) ? (object)null : (object)value;
        }
        /// <summary>
        /// 将二进制值转为数据库字段对应的值
        /// </summary>
        /// <param name="value">二进制值</param>
        /// <returns>null或真实数据</returns>
        public static object FromBinary(byte[] value)
        {
            // Both branches return the input as given, so null stays null and any array is passed
            // through as an object.
            return (value == null) ? (object)null : (object)value;
        }
        /// <summary>
        /// 获取数据库日期值
        /// </summary>
        /// <param name="o">数据库返回值</param>
        /// <returns>日期值，空返回DateTime.MinValue</returns>
        public static DateTime GetDateTime(object o)
        {
            // An empty value gives DateTime.MinValue, the same sentinel that FromDateTime turns
            // back into null.
            return (o == null || DBNull.Value.Equals(o)) ? (SQLValue.DATETIME_VALUE_NULL) : Convert.ToDateTime(o);
        }
        /// <summary>
        /// 获取可空的数据库日期值
        /// </summary>
        /// <param name="o">数据库返回值</param>
        /// <returns>日期值，空返回null</returns>
        public static DateTime? GetDateTimeWithNull(object o)
        {
            return (o == null || DBNull.Value.Equals(o)) ? null : (DateTime?)Convert.ToDateTime(o);
        }
        /// <summary>
        /// 获取数据库可空小数值
        /// </summary>
        /// <param name="o">数据库返回值</param>
        /// <returns>decimal小数值，空返回null</returns>
        public static decimal? GetDecimalWithNull(object o)
        {
            return (o == null || DBNull.Value.Equals(o)) ? null : (decimal?)Convert.ToDecimal(o);
        }
        /// <summary>
        /// 获取可空小数字段值
        /// </summary>
        /// <param name="f">SingleValue字段</param>
        /// <returns>decimal小数值，空返回null</returns>
        public static decimal? GetDecimalWithNull(Single? f)
        {
            // Null and NaN both give null. Convert.ToDecimal keeps about seven significant digits
            // of the float, so 1.5f becomes 1.5m, and infinity throws OverflowException.
            if (f.HasValue && (f.HasValue && !float.IsNaN(f.Value)))
            {
                return (decimal?)Convert.ToDecimal(f.Value);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 将日期型值转为数据库字段对应的值
        /// </summary>
        /// <param name="value">日期型值</param>
        /// <returns>null或真实数据</returns>
        public static object FromDateTime(DateTime value)
        {
            // Any value equal to DateTime.MinValue, whatever its Kind, is sent as null.
            return (value == DateTime.MinValue) ? (object)null : (object)value;
        }
        /// <summary>
        /// 从数据库返回读取器中读取数据表的所有记录，返回某字段数据列表
        /// Be careful:读取后，reader指针均指向表尾
        /// </summary>
        /// <typeparam name="T">返回值类型</typeparam>
        /// <param name="reader">数据库表读取器</param>
        /// <param name="fieldName">字段名</param>
        /// <returns>所有记录的某字段值</returns>
        public static List<T> MakeFieldAllFromDataReader<T>(IDataReader reader, string fieldName)
        {
            // Reads every remaining row, so afterwards the reader sits at the end and cannot be
            // read again.
            List<T> all = new List<T>();
            while (reader.Read())
            {
                object value = reader[fieldName];
                // This is an unboxing cast, not a conversion, so T must match the column's runtime
                // type exactly. Reading an Int32 column as long, or hitting a DBNull, throws
                // InvalidCastException.
                all.Add((T)value);
            }
            return all;
        }
        /// <summary>
        /// 从数据库返回读取器中读取数据表的第一记录，返回某字段数据
        /// </summary>
        /// <typeparam name="T">返回值类型</typeparam>
        /// <param name="reader">数据库表读取器</param>
        /// <param name="fieldName">字段名</param>
        /// <returns>第一条记录的某字段值</returns>
        public static T MakeFieldFromDataReader<T>(IDataReader reader, string fieldName)
        {
            // The loop body returns on its first pass, so at most one row is read and the reader
            // is left after that row.
            while (reader.Read())
            {
                object value = reader[fieldName];
                return (T)value;
            }
            // Reached only when no row exists: the result is null for reference types and 0 for
            // int.
            return default(T);
        }
        /// <summary>
        /// 从数据库返回读取器中读取数据表的指定字段，使用时需注意reader的当前位置，并做好回退
        /// </summary>
        /// <typeparam name="T">返回值类型</typeparam>
        /// <param name="reader">数据库表读取器</param>
        /// <param name="fieldName">字段名</param>
        /// <returns>当前记录的某字段值</returns>
        public static T ReadFieldFromDataReader<T>(IDataReader reader, string fieldName)
        {
            // No Read call is made, so the caller must already have positioned the reader on a
            // row; otherwise the indexer throws.
            object value = reader[fieldName];
            return (T)value;
        }

        #region 数据类型处理
        /// <summary>
        /// 获取DbType对应的数据类型
        /// </summary>
        /// <param name="dbType">数据类型</param>
        /// <returns>对应的类型</returns>
        public static Type GetTypeByDbType(DbType dbType)
        {
            // DateTimeOffset, Date and Time all map to DateTime here. Unlisted types such as
            // Currency, StringFixedLength or the unsigned integers fall to object.
            switch (dbType)
            {
                case DbType.String: return typeof(string);
                case DbType.AnsiString: return typeof(string);
                case DbType.AnsiStringFixedLength: return typeof(string);
                case DbType.Binary: return typeof(byte[]);
                case DbType.Boolean: return typeof(bool);
                case DbType.Byte: return typeof(byte);
                case DbType.Date: return typeof(DateTime);
                case DbType.Time: return typeof(DateTime);
                case DbType.DateTime: return typeof(DateTime);
                case DbType.DateTime2: return typeof(DateTime);
                case DbType.DateTimeOffset: return typeof(DateTime);
                case DbType.Decimal: return typeof(decimal);
                case DbType.Double: return typeof(double);
                case DbType.Guid: return typeof(Guid);
                case DbType.Int16: return typeof(Int16);
                case DbType.Int32: return typeof(Int32);
                case DbType.Int64: return typeof(Int64);
                case DbType.Object: return typeof(Object);
                case DbType.Single: return typeof(float);
                case DbType.Xml: return typeof(string);
                default: return typeof(Object);
            }
        }
        #endregion
    }
}
