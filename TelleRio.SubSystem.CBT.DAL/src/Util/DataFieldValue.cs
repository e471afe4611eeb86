/*
 * Pairs a field name with a list of values for that field. Both constructors copy the supplied
 * values into a new list, so later changes to the caller's array or sequence do not reach
 * FieldValues.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace TelleRio.SubSystem.CBT.DAL.Util
{
    /// <summary>
    /// 数据域取值包装器
    /// </summary>
    public class DataFieldValue<T>
    {
        public string FieldName;

        public List<T> FieldValues;

        #region 构造函数

        public DataFieldValue(String fieldName, params T[] fieldValues)
            : base()
        {
            this.FieldName = fieldName;
            this.FieldValues = new List<T>(fieldValues);
        }

        public DataFieldValue(String fieldName, IEnumerable<T> fieldValues)
            : base()
        {
            this.FieldName = fieldName;
            this.FieldValues = new List<T>(fieldValues);
        }

        #endregion 构造函数

    }
}
