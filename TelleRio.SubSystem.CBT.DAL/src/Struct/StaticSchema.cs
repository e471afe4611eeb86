/*
 * Defines, as constants, the column names of three tables, so SQL-building and import code can
 * refer to columns without string literals. Each class's GetFields builds a new DataField array in
 * declaration order, giving every column a kind: string, integer, date-time or binary. The import
 * methods accept such an array as their field list, and it sets both the column order of the
 * command text and the order in which parameters are added.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    /// <summary>
    /// Columns of the resource table; TYPE decides how CONTENT is to be read.
    /// </summary>
    public class TABLE_CBT_TR_RESOURCES
    {
        #region Fields

        /// <summary>
        /// Primary key column, listed first in GetFields.
        /// </summary>
        public const string FIELD_NAME_SID = "SID";                         // 文件表的主键。
        public const string FIELD_NAME_TESTING = "TESTING";                 // 母版所属总试次字段。
        public const string FIELD_NAME_NAME = "NAME";                         // 文件名字段。
        public const string FIELD_NAME_TYPE = "TYPE";                       // 文件类型字段。如果为字节流则为TestingEnums.ResourceReference.BINARY，如果为硬盘文件类型则为TestingEnums.ResourceReference.FILE。
        public const string FIELD_NAME_CONTENT = "CONTENT";                 // 文件内容存储字段。如果类型为TestingEnums.ResourceReference.BINARY则文件内容存储在此字段中。如果类型为TestingEnums.ResourceReference.FILE则必须是SQLite格式文件。

        #endregion

        #region GetFields()

        /// <summary>
        /// Returns a new array on each call; TYPE is an integer field and CONTENT a binary one, so
        /// imported values must convert to those types.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[] 
            { 
                DataField.MakeStringField(FIELD_NAME_SID), 

                DataField.MakeStringField(FIELD_NAME_TESTING), 

                DataField.MakeStringField(FIELD_NAME_NAME),

                DataField.MakeIntegerField(FIELD_NAME_TYPE),

                DataField.MakeBinaryField(FIELD_NAME_CONTENT)
            };
        }

        #endregion
    }

    /// <summary>
    /// 试卷。
    /// </summary>
    public class TABLE_CBT_TR_ASSESSMENT_PAPERS
    {
        #region Fields

        /// <summary>
        /// Primary key column, listed first in GetFields.
        /// </summary>
        public const string FIELD_NAME_PAPER = "PAPER";                                         // 试卷表的主键。
        public const string FIELD_NAME_ASSESSMENT = "ASSESSMENT";                               // 必填字段，引用的测试编码，存储测试的SID。
        public const string FIELD_NAME_TESTING = "TESTING";                                     // 所属试次。
        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME";                             // 试卷的创建时间。

        public const string FIELD_NAME_USING_STATE = "USING_STATE";                             // 试卷的使用状态（冻结，可用，合法等 XTestingUsingState）。
        public const string FIELD_NAME_EFFECTIVE_BEGIN_TIME = "EFFECTIVE_BEGIN_TIME";           // 试卷开始有效时间。
        public const string FIELD_NAME_EFFECTIVE_END_TIME = "EFFECTIVE_END_TIME";               // 试卷终止有效时间。
        /// <summary>
        /// Stored as an integer field, like USING_STATE.
        /// </summary>
        public const string FIELD_NAME_USING_COUNT = "USING_COUNT";                             // 每令牌（当当前时间不在EFFECTIVE_BEGIN_TIME和EFFECTIVE_END_TIME之间时使用）抽取次数限制 (大于0，max_value，0），此时USING_STATE必须字段为XTestingUsingState.C_EVERY_TOKEN。

        public const string FIELD_NAME_EXTRACT_INFO = "EXTRACT_INFO";                           // 抽取到的试卷实例的附加信息 (TestingEnums.PaperStructCountMode)，可为空，当为空的值时默认给抽取类一个TestingEnums.PaperStructCountMode.LIMIT_NONE，表示不限制。
        public const string FIELD_NAME_EXTRACT_POLICY = "EXTRACT_POLICY";                       // 抽取策略信息XML。

        #endregion

        #region GetFields()

        /// <summary>
        /// Ten fields in the same order as the constants: the three time columns are date-time
        /// fields, USING_STATE and USING_COUNT are integers, and the two EXTRACT columns are
        /// strings.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[] 
            { 
                DataField.MakeStringField(FIELD_NAME_PAPER), 
                DataField.MakeStringField(FIELD_NAME_ASSESSMENT),
                DataField.MakeStringField(FIELD_NAME_TESTING), 
                DataField.MakeDateTimeField(FIELD_NAME_CREATE_TIME), 

                DataField.MakeIntegerField(FIELD_NAME_USING_STATE), 
                DataField.MakeDateTimeField(FIELD_NAME_EFFECTIVE_BEGIN_TIME), 
                DataField.MakeDateTimeField(FIELD_NAME_EFFECTIVE_END_TIME), 
                DataField.MakeIntegerField(FIELD_NAME_USING_COUNT), 

                DataField.MakeStringField(FIELD_NAME_EXTRACT_INFO), 
                DataField.MakeStringField(FIELD_NAME_EXTRACT_POLICY)
            };
        }

        #endregion
    }

    /// <summary>
    /// 考生的测试。
    /// </summary>
    public class TABLE_CBT_TR_CANDIDATE_ASSESSMENTS
    {
        #region Fields

        /// <summary>
        /// Primary key column of the candidate table, listed first in GetFields.
        /// </summary>
        public const string FIELD_NAME_CANDIDATE = "CANDIDATE";                         // 考生测试表的主键。
        /// <summary>
        /// Uses the same column name as ASSESSMENT in TABLE_CBT_TR_ASSESSMENT_PAPERS.
        /// </summary>
        public const string FIELD_NAME_ASSESSMENT = "ASSESSMENT";                       // 必填字段，引用的测试编码，存储测试的SID。
        public const string FIELD_NAME_TESTING = "TESTING";                             // 所属试次。
        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME";                     // 考生测试的创建时间。

        public const string FIELD_NAME_USING_STATE = "USING_STATE";                     // 考生测试的使用状态（冻结，可用，合法等 XTestingUsingState）。
        /// <summary>
        /// Stored as an integer field, so the mode is supplied as a number.
        /// </summary>
        public const string FIELD_NAME_ABEND_HANDLING_MODE = "ABEND_HANDLING_MODE";     // 异常终止处理模式(TIGER.TestingAbendHandlingMode)。

        #endregion

        #region GetFields()

        /// <summary>
        /// Six fields in the same order as the constants; CREATE_TIME is the only date-time field,
        /// and USING_STATE and ABEND_HANDLING_MODE are integers.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[] 
            { 
                DataField.MakeStringField(FIELD_NAME_CANDIDATE), 
                DataField.MakeStringField(FIELD_NAME_ASSESSMENT), 
                DataField.MakeStringField(FIELD_NAME_TESTING), 
                DataField.MakeDateTimeField(FIELD_NAME_CREATE_TIME), 
                DataField.MakeIntegerField(FIELD_NAME_USING_STATE), 
                DataField.MakeIntegerField(FIELD_NAME_ABEND_HANDLING_MODE) 
            };
        }

        #endregion
    }

}
