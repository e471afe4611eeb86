/*
 * Names the columns of the assessment categories table and lists them as typed fields, with SEQ as
 * the only integer.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    public class TABLE_CBT_TR_ASSESSMENT_CATEGORYS
    {

        #region 字段名称属性
        public const String FIELD_NAME_SID = "SID";
        public const String FIELD_NAME_ASSESSMENT = "ASSESSMENT";
        public const String FIELD_NAME_TESTING = "TESTING";
        public const String FIELD_NAME_NAME = "NAME";
        public const String FIELD_NAME_SEQ = "SEQ";
        #endregion


        /// <summary>
        /// Fixed order: SID, ASSESSMENT, TESTING, NAME, SEQ; each call builds a new array.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[] 
            {
                 DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeStringField(FIELD_NAME_ASSESSMENT),
                DataField.MakeStringField(FIELD_NAME_TESTING),
                DataField.MakeStringField(FIELD_NAME_NAME),
                DataField.MakeIntegerField(FIELD_NAME_SEQ)
            };
        }

    }
}
