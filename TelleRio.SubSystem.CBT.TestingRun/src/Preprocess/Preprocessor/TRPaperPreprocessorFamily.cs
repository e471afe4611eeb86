/*
 * Describes paper preprocessor families and keeps two static registries of them. Each family
 * records a code, a display name, and the full type name and assembly name of a preprocessor and
 * of its result type. The static constructor fills Familys with five families coded "01" to "05",
 * then fills Applys by looking each one up by preprocessor type in Familys, so both collections
 * hold the same instances. Each collection indexes families twice, by code and by preprocessor
 * type full name, and Regist and Clear update both dictionaries.
 */
using System.Collections.Generic;
using TelleRio.Support.Functions;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Extends;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Preprocessor
{
    /// <summary>
    /// 试卷预处理器族
    /// </summary>
    public class TRPaperPreprocessorFamily
    {
        /// <summary>
        /// 考试运行试卷预处理器族集合
        /// </summary>
        public class TestingRunPaperPreprocessorFamilyCollection : IEnumerable<TRPaperPreprocessorFamily>
        {
            /// <summary>
            /// 编码与试卷预处理器族的映射字典集
            /// </summary>
            private Dictionary<string, TRPaperPreprocessorFamily> code_family_map;
            /// <summary>
            /// 试卷预处理器完整类型名称与试卷预处理器族的映射字典集
            /// </summary>
            private Dictionary<string, TRPaperPreprocessorFamily> typefullname_family_map;

            /// <summary>
            /// 获取指定编码的试卷预处理器族
            /// </summary>
            /// <param name="code"></param>
            /// <returns></returns>
            public TRPaperPreprocessorFamily this[string code]
            {
                // Indexer access such as Familys["03"] goes through GetByCode, so an unknown code
                // throws KeyNotFoundException.
                get
                {
                    return GetByCode(code);
                }
            }

            /// <summary>
            /// 默认构造函数
            /// </summary>
            public TestingRunPaperPreprocessorFamilyCollection()
            {
                // Both dictionaries use the default, case-sensitive string comparer; they must
                // hold the same families under different keys.
                code_family_map = new Dictionary<string, TRPaperPreprocessorFamily>();
                typefullname_family_map = new Dictionary<string, TRPaperPreprocessorFamily>();
            }

            /// <summary>
            /// 清除所有已注册的试卷预处理器族
            /// </summary>
            public void Clear()
            {
                // Clears both maps together so the code and type-name indexes keep the same
                // contents.
                code_family_map.Clear();
                typefullname_family_map.Clear();
            }

            /// <summary>
            /// 已注册试卷预处理器族中是否包含指定编码的试卷预处理器族
            /// </summary>
            /// <param name="code"></param>
            /// <returns></returns>
            public bool ContainsByCode(string code)
            {
                // Lets callers test for a code before GetByCode, which throws when the key is
                // missing.
                return code_family_map.ContainsKey(code);
            }

            /// <summary>
            /// 已注册试卷预处理器族中是否包含指定类型完整名称的试卷预处理器族
            /// </summary>
            /// <param name="typeFullName"></param>
            /// <returns></returns>
            public bool ContainsByTypeFullName(string typeFullName)
            {
                // Lets callers test for a type name before GetByTypeFullName, which throws when
                // the key is missing.
                return typefullname_family_map.ContainsKey(typeFullName);
            }

            /// <summary>
            /// 获取指定编码的试卷预处理器族
            /// </summary>
            /// <param name="code"></param>
            /// <returns></returns>
            public TRPaperPreprocessorFamily GetByCode(string code)
            {
                // Throws KeyNotFoundException for an unregistered code and ArgumentNullException
                // for a null one.
                return code_family_map[code];
            }

            /// <summary>
            /// 获取指定类型完整名称的试卷预处理器族
            /// </summary>
            /// <param name="typeFullName"></param>
            /// <returns></returns>
            public TRPaperPreprocessorFamily GetByTypeFullName(string typeFullName)
            {
                // Throws KeyNotFoundException for an unregistered type name and
                // ArgumentNullException for a null one.
                return typefullname_family_map[typeFullName];
            }

            /// <summary>
            /// 获取指定类型的试卷预处理器族
            /// </summary>
            /// <typeparam name="T"></typeparam>
            /// <returns></returns>
            public TRPaperPreprocessorFamily GetByType<T>()
            {
                // Resolves T to a name string via ReflectHelper, so it finds a family only if that
                // string equals the TypeFullName stored at registration; InitFamilys takes those
                // names from the same helper.
                return GetByTypeFullName(ReflectHelper.GetTypeFullName<T>());
            }

            /// <summary>
            /// 注册试卷预处理器族
            /// </summary>
            /// <param name="family"></param>
            public void Regist(TRPaperPreprocessorFamily family)
            {
                // The code entry is added first, so a duplicate code throws before either map
                // changes, while a duplicate type name throws after the code entry has already
                // been added.
                code_family_map.Add(family.Code, family);
                typefullname_family_map.Add(family.TypeFullName, family);
            }

            /// <summary>
            /// 批量注册试卷预处理器族
            /// </summary>
            /// <param name="familys"></param>
            public void RegistRange(IEnumerable<TRPaperPreprocessorFamily> familys)
            {
                // Registers in the sequence's order and stops at the first exception; families
                // registered before the failure stay registered.
                foreach (var family in familys)
                {
                    Regist(family);
                }
            }

            #region IEnumerable<TRPaperPreprocessorFamily> 成员

            public IEnumerator<TRPaperPreprocessorFamily> GetEnumerator()
            {
                // Enumerates the values of the code map, so each registered family is yielded
                // once.
                return this.code_family_map.Values.GetEnumerator();
            }

            #endregion

            #region IEnumerable 成员

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                // The non-generic enumerator delegates to the generic one, so both walk the same
                // values.
                return this.GetEnumerator();
            }

            #endregion
        }

        /// <summary>
        /// 预处理器族
        /// </summary>
        private static TestingRunPaperPreprocessorFamilyCollection _familys = null;
        /// <summary>
        /// 预处理器族
        /// </summary>
        public static TestingRunPaperPreprocessorFamilyCollection Familys
        {
            get { return TRPaperPreprocessorFamily._familys; }
            private set { TRPaperPreprocessorFamily._familys = value; }
        }
        /// <summary>
        /// 预处理器应用参考
        /// </summary>
        private static TestingRunPaperPreprocessorFamilyCollection _applys = null;
        /// <summary>
        /// 预处理器应用参考
        /// </summary>
        public static TestingRunPaperPreprocessorFamilyCollection Applys
        {
            get { return TRPaperPreprocessorFamily._applys; }
            private set { TRPaperPreprocessorFamily._applys = value; }
        }

        static TRPaperPreprocessorFamily()
        {
            // The static constructor runs once, before first use of the class; both collections
            // must exist before InitFamilys, which registers into them.
            Familys = new TestingRunPaperPreprocessorFamilyCollection();
            Applys = new TestingRunPaperPreprocessorFamilyCollection();
            InitFamilys();
        }
        private static void InitFamilys()
        {
            // On the first run both collections are new, so these Clear calls leave them
            // unchanged.
            Familys.Clear();
            Applys.Clear();

            //试卷结构预处理器
            TRPaperPreprocessorFamily paperStructFamily = new TRPaperPreprocessorFamily(
                "01",
                "试卷结构预处理器",
                ReflectHelper.GetTypeFullName<TRPaperStructPreprocessor>(),
                ReflectHelper.GetTypeAssemblyName<TRPaperStructPreprocessor>(),
                ReflectHelper.GetTypeFullName<TRPaperStructPreprocessorResult>(),
                ReflectHelper.GetTypeAssemblyName<TRPaperStructPreprocessorResult>()
                );
            // Code "01"; each of the five families gets a distinct code and a distinct
            // preprocessor type, otherwise Regist would throw inside the static constructor.
            Familys.Regist(paperStructFamily);

            //试卷页面重排列预处理器
            TRPaperPreprocessorFamily pageReorderFamily = new TRPaperPreprocessorFamily(
                "02",
                "试卷页面重排列预处理器",
                ReflectHelper.GetTypeFullName<TRPaperPageReorderdPreprocessor>(),
                ReflectHelper.GetTypeAssemblyName<TRPaperPageReorderdPreprocessor>(),
                ReflectHelper.GetTypeFullName<TRPaperPageReorderdPreprocessorResult>(),
                ReflectHelper.GetTypeAssemblyName<TRPaperPageReorderdPreprocessorResult>()
                );
            // Code "02", for the page reordering preprocessor and its result type.
            Familys.Regist(pageReorderFamily);

            //Xslt试卷页面模板预处理器
            TRPaperPreprocessorFamily xsltPageTemplateFamily = new TRPaperPreprocessorFamily(
                "03",
                "Xslt试卷页面模板预处理器",
                ReflectHelper.GetTypeFullName<XsltTRPaperPageTemplatePreprocessor>(),
                ReflectHelper.GetTypeAssemblyName<XsltTRPaperPageTemplatePreprocessor>(),
                ReflectHelper.GetTypeFullName<XsltTRPaperPageTemplatePreprocessorResult>(),
                ReflectHelper.GetTypeAssemblyName<XsltTRPaperPageTemplatePreprocessorResult>()
                );
            // Code "03", for the XSLT page template preprocessor and its result type.
            Familys.Regist(xsltPageTemplateFamily);

            //Xslt试卷题模板预处理器
            TRPaperPreprocessorFamily xsltItemTemplateFamily = new TRPaperPreprocessorFamily(
                "04",
                "Xslt试卷题模板预处理器",
                ReflectHelper.GetTypeFullName<XsltTRPaperItemTemplatePreprocessor>(),
                ReflectHelper.GetTypeAssemblyName<XsltTRPaperItemTemplatePreprocessor>(),
                ReflectHelper.GetTypeFullName<XsltTRPaperItemTemplatePreprocessorResult>(),
                ReflectHelper.GetTypeAssemblyName<XsltTRPaperItemTemplatePreprocessorResult>()
                );
            // Code "04", for the XSLT item template preprocessor and its result type.
            Familys.Regist(xsltItemTemplateFamily);

            //试卷编号映射预处理器
            TRPaperPreprocessorFamily snMappingFamily = new TRPaperPreprocessorFamily(
                "05",
                "试卷编号映射预处理器",
                ReflectHelper.GetTypeFullName<TRPaperSNMappingPreprocessor>(),
                ReflectHelper.GetTypeAssemblyName<TRPaperSNMappingPreprocessor>(),
                ReflectHelper.GetTypeFullName<TRPaperSNMappingPreprocessorResult>(),
                ReflectHelper.GetTypeAssemblyName<TRPaperSNMappingPreprocessorResult>()
                );
            // Code "05"; this is the last family added to Familys before Applys is built from it.
            Familys.Regist(snMappingFamily);

            //试卷预处理器应用
            Applys.Regist(Familys.GetByType<TRPaperStructPreprocessor>());
            // Applys receives the very objects stored in Familys, found by type, so changing a
            // family's properties shows in both. Each lookup needs its family already in Familys;
            // a miss throws here and surfaces as TypeInitializationException.
            Applys.Regist(Familys.GetByType<TRPaperPageReorderdPreprocessor>());
            Applys.Regist(Familys.GetByType<XsltTRPaperPageTemplatePreprocessor>());
            Applys.Regist(Familys.GetByType<XsltTRPaperItemTemplatePreprocessor>());
            Applys.Regist(Familys.GetByType<TRPaperSNMappingPreprocessor>());
        }

        /// <summary>
        /// 清除所有已注册的预处理器族
        /// </summary>
        public static void CleanRegists()
        {
            // InitFamilys is private and is called only from the static constructor, so after this
            // both collections stay empty until families are registered again through
            // Familys.Regist or Applys.Regist.
            Familys.Clear();
            Applys.Clear();
        }

        /// <summary>
        /// 预处理器族编码
        /// </summary>
        private string _code;
        /// <summary>
        /// 预处理器族编码
        /// </summary>
        public string Code
        {
            get { return this._code; }
            // Changing Code after registration does not re-key the dictionaries, so lookups still
            // match the old code.
            set { this._code = value; }
        }

        /// <summary>
        /// 预处理器族名称
        /// </summary>
        private string _name;
        /// <summary>
        /// 预处理器族名称
        /// </summary>
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// 试卷预处理器类型完整名
        /// </summary>
        private string _typeFullName;
        /// <summary>
        /// 试卷预处理器类型完整名
        /// </summary>
        public string TypeFullName
        {
            get { return this._typeFullName; }
            // Changing TypeFullName after registration does not re-key the type-name map, so
            // GetByType keeps matching the old name.
            set { this._typeFullName = value; }
        }

        /// <summary>
        /// 试卷预处理器所在程序集名称
        /// </summary>
        private string _typeAssemblyName;
        /// <summary>
        /// 试卷预处理器所在程序集名称
        /// </summary>
        public string TypeAssemblyName
        {
            get { return this._typeAssemblyName; }
            set { this._typeAssemblyName = value; }
        }

        /// <summary>
        /// 试卷预处理器处理结果类型完整名
        /// </summary>
        private string _resultTypeFullName;
        /// <summary>
        /// 试卷预处理器处理结果类型完整名
        /// </summary>
        public string ResultTypeFullName
        {
            get { return this._resultTypeFullName; }
            set { this._resultTypeFullName = value; }
        }

        /// <summary>
        /// 试卷预处理器处理结果类型所在程序集名称
        /// </summary>
        private string _resultTypeAssemblyName;
        /// <summary>
        /// 试卷预处理器处理结果类型所在程序集名称
        /// </summary>
        public string ResultTypeAssemblyName
        {
            get { return this._resultTypeAssemblyName; }
            set { this._resultTypeAssemblyName = value; }
        }

        /// <summary>
        /// Leaves every property null; registering such a family throws ArgumentNullException
        /// because its code is a null dictionary key.
        /// </summary>
        public TRPaperPreprocessorFamily()
        {

        }

        /// <summary>
        /// Stores the six values unchanged through the properties, with no validation; InitFamilys
        /// builds all five registered families this way.
        /// </summary>
        public TRPaperPreprocessorFamily(string code, string name, string typeFullName, string typeAssemblyName, string resultTypeFullName, string resultTypeAssemblyName)
        {
            this.Code = code;
            this.Name = name;
            this.TypeFullName = typeFullName;
            this.TypeAssemblyName = typeAssemblyName;
            this.ResultTypeFullName = resultTypeFullName;
            this.ResultTypeAssemblyName = resultTypeAssemblyName;
        }
    }
}
