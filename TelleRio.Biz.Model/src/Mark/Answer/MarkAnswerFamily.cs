/*
 * Keeps a static registry that maps answer-family codes to the answer classes implementing them,
 * and creates answers of a family by reflection. The static constructor registers the
 * string-answer and file-operation-answer families, so Familys is filled before first use. Lookups
 * go by code through the indexer or by full type name through a linear scan. MakeMarkAnswer
 * instantiates the family's type from its assembly and full type name and passes the capture point
 * SID.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;

namespace TelleRio.Biz.Model.Mark.Answer
{
    /// <summary>
    /// 评分答案族：编码与答案类型的对应
    /// </summary>
    public class MarkAnswerFamily
    {
        public static MarkAnswerFamilyCollection Familys { get; private set; }

        static MarkAnswerFamily()
        {
            Familys = new MarkAnswerFamilyCollection();
            // Type names are taken from the classes themselves, so a renamed answer class stays
            // registered under the same code. The code strings are what callers store and look up.
            Familys.Regist(new MarkAnswerFamily("ANS_FAMI_0001", "字符串答案", ReflectHelper.GetTypeFullName<StringMarkAnswer>(), ReflectHelper.GetTypeAssemblyName<StringMarkAnswer>()));
            Familys.Regist(new MarkAnswerFamily("ANS_FAMI_0002", "文件操作答案", ReflectHelper.GetTypeFullName<FileOperationsMarkAnswer>(), ReflectHelper.GetTypeAssemblyName<FileOperationsMarkAnswer>()));
        }

        /// <summary>
        /// 生成该族的答案
        /// </summary>
        public static MarkAnswerBase MakeMarkAnswer(MarkAnswerFamily family, string capturePointSID)
        {
            // Only the family's assembly and full type names drive creation; Code and Name play no
            // part.
            return InstanceHelper.Create<MarkAnswerBase>(family.TypeAssemblyName, family.TypeFullName, capturePointSID);
        }

        public MarkAnswerFamily(string code, string name, string typeFullName, string typeAssemblyName)
        {
            Code = code;
            Name = name;
            TypeFullName = typeFullName;
            TypeAssemblyName = typeAssemblyName;
        }

        public string Code { get; private set; }
        public string Name { get; private set; }
        public string TypeFullName { get; private set; }
        public string TypeAssemblyName { get; private set; }

        public class MarkAnswerFamilyCollection : IEnumerable<MarkAnswerFamily>
        {
            private readonly Registry<MarkAnswerFamily> registry = new Registry<MarkAnswerFamily>();

            public MarkAnswerFamily this[string code]
            {
                get { return registry.GetRegistObj(code); }
            }

            public void Regist(MarkAnswerFamily family)
            {
                registry.Regist(family.Code, family);
            }

            public MarkAnswerFamily GetByTypeFullName(string typeFullName)
            {
                // This scans in the registry's enumeration order and returns the first family with
                // that type name, or null when none matches.
                return this.FirstOrDefault(x => x.TypeFullName == typeFullName);
            }

            public string GetCodeByType<T>() where T : MarkAnswerBase
            {
                MarkAnswerFamily family = GetByTypeFullName(ReflectHelper.GetTypeFullName<T>());
                // For example, GetCodeByType<StringMarkAnswer>() gives "ANS_FAMI_0001", and a type
                // with no registered family gives null.
                return family == null ? null : family.Code;
            }

            public IEnumerator<MarkAnswerFamily> GetEnumerator()
            {
                return registry.EnumRegistObjs().GetEnumerator();
            }

            /// <summary>
            /// The non-generic enumerator forwards to the generic one, so both see the same
            /// registry contents.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
