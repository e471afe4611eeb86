/*
 * Defines capture point families, each tying an interaction type to the answer family its answers
 * use and to the operator families allowed for matching it. The static constructor fills the
 * shared Familys collection once, before the class is first used, registering four families that
 * all use the string answer family code. It reads MarkAnswerFamily.Familys and
 * OperatorFamily.Familys, so those collections must already be usable at that point. The
 * collection keeps two dictionaries, one by family code and one by interaction type full name, so
 * a family can be found from either. MakeMarkAnswer resolves a family to its answer family code
 * and hands off to MarkAnswerFamily.MakeMarkAnswer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TelleRio.Support.Specification.Operator;
using TelleRio.Support.Functions;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Item;
using TelleRio.Support.Specification.Operator.Match.Extends;
using TelleRio.Biz.Model.Mark.Answer.Extends;




namespace TelleRio.Biz.Model.Mark.AnswerCapturePoint
{
    /// <summary>
    /// 标记答案兑现点族。
    /// <para>用户根据某个兑现点所对应的族，确定其可以使用哪些运算符。</para>
    /// </summary>
    /// <example>
    /// 例如，选择题的兑现点只能使用“选项匹配”运算符，而填空题的兑现点只能使用：“字符串相等匹配”，“文本项相等匹配”等运算符。
    /// </example>
    public class MarkAnswerCapturePointFamily
    {
        #region 默认族处理

        /// <summary>
        /// 获取标记答案兑现点族集合。
        /// </summary>
        public static MarkAnswerCapturePointFamilyCollection Familys { get; private set; }

        static MarkAnswerCapturePointFamily()
        {
            Familys = new MarkAnswerCapturePointFamilyCollection();
            InitFamilys();

        }

        private static void InitFamilys()
        {
            // Empties both lookup maps before registering, so the four families below make up the
            // whole set.
            Familys.Clear();
            MarkAnswerCapturePointFamily family;

            //选择交互。
            family =
            new MarkAnswerCapturePointFamily("ACP_FAMI_0001", "选择交互", MarkAnswerFamily.Familys.GetCodeByType<StringMarkAnswer>(), //统一使用字符串类型的答案。
                ReflectHelper.GetTypeFullName<ChoiceInteraction>(),
                ReflectHelper.GetTypeAssemblyName<ChoiceInteraction>());
            // The choice family accepts two operators: single-option string equality and
            // string-list equality for multiple options.
            family.OperatorFamilys.Regist(OperatorFamily.Familys.GetByType<StringEqualMatchOperator>());    //选项匹配。
            family.OperatorFamilys.Regist(OperatorFamily.Familys.GetByType<StringListEqualMatchOperator>());    //多选项匹配。

            // Registered only after its operators are added; the same object is stored, so later
            // changes to it also show through Familys.
            Familys.Regist(family);



            //文本项交互。
            family =
            new MarkAnswerCapturePointFamily("ACP_FAMI_0002", "文本项交互", MarkAnswerFamily.Familys.GetCodeByType<StringMarkAnswer>(), //统一使用字符串类型的答案。
                ReflectHelper.GetTypeFullName<TextEntryInteraction>(),
                ReflectHelper.GetTypeAssemblyName<TextEntryInteraction>());
            // Text entry gets three operators, StringEqualInMatchOperator,
            // StringContainInMatchOperator and RightIgnoreMatchOperator, none of them shared with
            // the choice family.
            family.OperatorFamilys.Regist(OperatorFamily.Familys.GetByType<StringEqualInMatchOperator>());
            family.OperatorFamilys.Regist(OperatorFamily.Familys.GetByType<StringContainInMatchOperator>());
            family.OperatorFamilys.Regist(OperatorFamily.Familys.GetByType<RightIgnoreMatchOperator>());

            Familys.Regist(family);



            //文档编辑交互。
            family =
            new MarkAnswerCapturePointFamily("ACP_FAMI_0003", "文档编辑交互", MarkAnswerFamily.Familys.GetCodeByType<StringMarkAnswer>(), //统一使用字符串类型的答案。
                ReflectHelper.GetTypeFullName<DocEditInteraction>(),
                ReflectHelper.GetTypeAssemblyName<DocEditInteraction>());

            // The document edit family is registered without any operator families, so its
            // OperatorFamilys collection stays empty.
            Familys.Regist(family);





            //匹配交互。
            family =
            new MarkAnswerCapturePointFamily("ACP_FAMI_0004", "匹配交互", MarkAnswerFamily.Familys.GetCodeByType<StringMarkAnswer>(), //统一使用字符串类型的答案。
                ReflectHelper.GetTypeFullName<GapMatchInteraction>(),
                ReflectHelper.GetTypeAssemblyName<GapMatchInteraction>());
            // Gap matching reuses StringEqualMatchOperator, the same operator family the choice
            // family registers first.
            family.OperatorFamilys.Regist(OperatorFamily.Familys.GetByType<StringEqualMatchOperator>());

            Familys.Regist(family);
        }

        #endregion

        #region 方法

        /// <summary>
        /// 生成一个标记答案。
        /// </summary>
        /// <param name="family">要使用的兑现点族。</param>
        /// <param name="capturePointSID">兑现点的ID。</param>
        public MarkAnswerBase MakeMarkAnswer(MarkAnswerCapturePointFamily family, string capturePointSID)
        {
            // family must be non-null, because its AnswerFamilyCode is read directly; the assert
            // below runs only in debug builds, so in release a null found here is passed on
            // unchecked.
            MarkAnswerFamily markAnswerFamily = MarkAnswerFamily.Familys[ family.AnswerFamilyCode ];
            System.Diagnostics.Debug.Assert(markAnswerFamily != null);

            return MarkAnswerFamily.MakeMarkAnswer(markAnswerFamily, capturePointSID);
        }

        /// <summary>
        /// 生成一个标记答案。
        /// </summary>
        /// <param name="capturePointTypeFullName">兑现点的类型全名。</param>
        /// <param name="capturePointSID">兑现点的ID。</param>
        public MarkAnswerBase MakeMarkAnswer(string capturePointTypeFullName, string capturePointSID)
        {
            // An unknown type full name makes GetByTypeFullName return null, which then throws
            // NullReferenceException in the overload above when AnswerFamilyCode is read; neither
            // overload uses the instance's own state.
            return this.MakeMarkAnswer(
                MarkAnswerCapturePointFamily.Familys.GetByTypeFullName(capturePointTypeFullName),
                capturePointSID);
        }

        #endregion




        #region 属性

        /// <summary>
        /// 获取或设置标记答案兑现点族编码。
        /// <para>标记答案兑现点族编码域的格式为：ACP_FAMI_xxxx。其中：</para>
        /// <list type="*">
        /// <item>固定域(ACP)表示：标记答案兑现点；</item>
        /// <item>固定域(FAMI)表示：族；</item>
        /// <item>xxxx为0至9的数字循环，表示流水号。</item>
        /// </list>
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 获取或设置标记答案兑现点族名称。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 获取或设置标记答案族编码。
        /// </summary>
        public string AnswerFamilyCode { get; set; }

        /// <summary>
        /// 获取或设置标记答案兑现点类型全名。
        /// </summary>
        public string TypeFullName { get; set; }

        /// <summary>
        /// 获取或设置标记答案兑现点类型所属的程序集名称。
        /// </summary>
        public string TypeAssemblyName { get; set; }

        /// <summary>
        /// 获取或设置运算符族。
        /// </summary>
        public OperatorFamily.OperatorFamilyCollection OperatorFamilys { get; protected set; }



        #endregion




        #region 创建

        /// <summary>
        /// 构造器。
        /// </summary>
        public MarkAnswerCapturePointFamily()
            : base()
        {
            // Both constructors pass through here, so OperatorFamilys starts as an empty, non-null
            // collection and Regist can be called on it right after construction.
            this.OperatorFamilys = new OperatorFamily.OperatorFamilyCollection();
        }

        /// <summary>
        /// 构造器。
        /// </summary>
        public MarkAnswerCapturePointFamily(string code, string name, string answerFamilyCode, string typeFullName, string typeAssemblyName)
            : this()
        {
            // Only stores the values; Code and TypeFullName become dictionary keys when the family
            // is passed to Regist, so they must be set before that call.
            this.Code = code;
            this.Name = name;
            this.AnswerFamilyCode = answerFamilyCode;
            this.TypeFullName = typeFullName;
            this.TypeAssemblyName = typeAssemblyName;
        }

        #endregion





        #region 重写

        public override int GetHashCode()
        {
            // Hashes by Code only, in line with Equals; Code must be non-null here, which the
            // parameterless constructor does not ensure.
            return Code.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            // Equal only when the runtime types match exactly and the Codes compare equal under
            // ordinal String.Equals, which treats two null Codes as equal.
            return obj != null && obj.GetType().Equals( this.GetType() ) && String.Equals( (obj as MarkAnswerCapturePointFamily).Code, this.Code );
        }
        #endregion



        /// <summary>
        /// 标记答案兑现点族集合。
        /// </summary>
        public class MarkAnswerCapturePointFamilyCollection : IEnumerable<MarkAnswerCapturePointFamily>
        {
            /// <summary>
            /// Both maps hold the same family objects and are kept in step by Regist and Clear.
            /// </summary>
            private Dictionary<string, MarkAnswerCapturePointFamily> code_family_map;
            private Dictionary<string, MarkAnswerCapturePointFamily> typefullname_family_map;

            #region 索引器

            /// <summary>
            /// 获取指定索引的族对象。
            /// </summary>
            /// <param name="code">族编码。</param>
            public MarkAnswerCapturePointFamily this[string code]
            {
                get
                {
                    // Same as GetByCode: an unknown code yields null rather than an exception.
                    return GetByCode(code);
                }
            }

            #endregion

            #region 创建

            public MarkAnswerCapturePointFamilyCollection()
            {
                code_family_map = new Dictionary<string, MarkAnswerCapturePointFamily>();
                typefullname_family_map = new Dictionary<string, MarkAnswerCapturePointFamily>();
            }

            #endregion

            #region 方法

            public void Clear()
            {
                code_family_map.Clear();
                typefullname_family_map.Clear();
            }

            /// <summary>
            /// 根据族编码名称，获取标记答案兑现点族对象。
            /// </summary>
            public MarkAnswerCapturePointFamily GetByCode(string code)
            {
                // Returns null for an unknown code; a null code makes Dictionary.ContainsKey throw
                // ArgumentNullException.
                return code_family_map.ContainsKey(code) ? code_family_map[code] : null;
            }

            /// <summary>
            /// 根据兑现点类型的全名，获取标记答案兑现点族对象。
            /// </summary>
            public MarkAnswerCapturePointFamily GetByTypeFullName(string typeFullName)
            {
                // Keyed by interaction type full name, for example the value of
                // ReflectHelper.GetTypeFullName<TextEntryInteraction>() used in InitFamilys;
                // unknown names give null, and a null name throws ArgumentNullException.
                return typefullname_family_map.ContainsKey(typeFullName) ? typefullname_family_map[typeFullName] : null;
            }

            public void Regist(MarkAnswerCapturePointFamily family)
            {
                // Dictionary.Add throws ArgumentException on a duplicate key; if the code is new
                // but the type name is already taken, the code entry has been added by the time
                // the second Add throws.
                code_family_map.Add(family.Code, family);
                typefullname_family_map.Add(family.TypeFullName, family);
            }

            public void RegistRange(IEnumerable<MarkAnswerCapturePointFamily> familys)
            {
                foreach( MarkAnswerCapturePointFamily family in familys )
                {
                    // Registers in input order and stops at the first family that fails, leaving
                    // the earlier ones registered.
                    Regist(family);
                }
            }
            #endregion





            #region IEnumerable 成员

            public IEnumerator<MarkAnswerCapturePointFamily> GetEnumerator()
            {
                // Enumerates the code map's values; the cast to the generic interface boxes the
                // dictionary's struct enumerator.
                return (IEnumerator<MarkAnswerCapturePointFamily>) code_family_map.Values.GetEnumerator();
            }

            #endregion

            #region IEnumerable 成员

            IEnumerator IEnumerable.GetEnumerator()
            {
                // The non-generic form forwards to the generic enumerator.
                return this.GetEnumerator();
            }

            #endregion
        }
    }
}
