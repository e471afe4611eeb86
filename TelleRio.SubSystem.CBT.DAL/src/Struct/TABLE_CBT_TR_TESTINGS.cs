/*
 * Describes the columns of the CBT_TR_TESTINGS table. Each column name is a constant, so code can
 * refer to it without literal strings. GetFields turns those names into typed DataField
 * descriptors, marking each as a string, integer or date-time column, and returns them in a fixed
 * order. Because every descriptor is built from the constants, renaming a column means changing
 * only its constant.
 */
using System.Collections.Generic;
using System.Collections;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    /// <summary>
    /// CBT_TR_TESTINGS表结构
    /// </summary> 
    public class TABLE_CBT_TR_TESTINGS
    {

        /// <summary>
        /// Each constant holds the exact column name, which is used both in GetFields and by any
        /// code that reads these columns by name.
        /// </summary>
        public const string FIELD_NAME_SID = "SID";

        public const string FIELD_NAME_EXAM = "EXAM";

        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME";

        public const string FIELD_NAME_NAME = "NAME";

        public const string FIELD_NAME_CODE = "CODE";

        public const string FIELD_NAME_ATTR_VALS = "ATTR_VALS";

        public const string FIELD_NAME_USING_STATE = "USING_STATE";

        public const string FIELD_NAME_EFFECTIVE_BEGIN_TIME = "EFFECTIVE_BEGIN_TIME";

        public const string FIELD_NAME_EFFECTIVE_END_TIME = "EFFECTIVE_END_TIME";

        public const string FIELD_NAME_VERSION_SEQ = "VERSION_SEQ";

        /// <summary>
        /// 返回表字段的系统化描述
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<DataField> GetFields()
        {
            //主键[SID]，字符串字段 
            DataField fieldSID = DataField.MakeStringField(FIELD_NAME_SID);

            //字符串字段【EXAM】TABLE[CBT_TR_EXAMS].FIELD[SID]主键      
            DataField fieldEXAM = DataField.MakeStringField(FIELD_NAME_EXAM);

            //[创建时间]，日期时间字段 
            DataField fieldCREATE_TIME = DataField.MakeDateTimeField(FIELD_NAME_CREATE_TIME);

            //字符串字段【NAME】TABLE[CBT_TR_EXAMS].FIELD[NAME]
            DataField fieldNAME = DataField.MakeStringField(FIELD_NAME_NAME);

            //字符串字段【CODE】TABLE[CBT_TR_EXAMS].FIELD[CODE]
            DataField fieldCODE = DataField.MakeStringField(FIELD_NAME_CODE);

            //字符串字段【ATTR_VALS】TABLE[CBT_TR_EXAMS].FIELD[ATTR_VALS]
            DataField fieldATTR_VALS = DataField.MakeStringField(FIELD_NAME_ATTR_VALS);

            //整数字段【USING_STATE】TABLE[CBT_TR_EXAMS].FIELD[USING_STATE]
            DataField fieldUSING_STATE = DataField.MakeIntegerField(FIELD_NAME_USING_STATE);

            //日期时间字段【EFFECTIVE_BEGIN_TIME】TABLE[CBT_TR_EXAMS].FIELD[EFFECTIVE_BEGIN_TIME]
            DataField fieldEFFECTIVE_BEGIN_TIME = DataField.MakeDateTimeField(FIELD_NAME_EFFECTIVE_BEGIN_TIME);

            //日期时间字段【EFFECTIVE_END_TIME】TABLE[CBT_TR_EXAMS].FIELD[EFFECTIVE_END_TIME]
            DataField fieldEFFECTIVE_END_TIME = DataField.MakeDateTimeField(FIELD_NAME_EFFECTIVE_END_TIME);

            //整数字段【VERSION_SEQ】TABLE[CBT_TR_EXAMS].FIELD[VERSION_SEQ]
            DataField fieldVERSION_SEQ = DataField.MakeIntegerField(FIELD_NAME_VERSION_SEQ);

            // A new array is built on every call, in the order SID, EXAM, CREATE_TIME, NAME, CODE,
            // ATTR_VALS, USING_STATE, EFFECTIVE_BEGIN_TIME, EFFECTIVE_END_TIME, VERSION_SEQ;
            // callers depending on position get this order.
            return new DataField[]{fieldSID
                              ,fieldEXAM
                              ,fieldCREATE_TIME
                              ,fieldNAME
                              ,fieldCODE
                              ,fieldATTR_VALS
                              ,fieldUSING_STATE
                              ,fieldEFFECTIVE_BEGIN_TIME
                              ,fieldEFFECTIVE_END_TIME
                              ,fieldVERSION_SEQ};
        }
    }

}
