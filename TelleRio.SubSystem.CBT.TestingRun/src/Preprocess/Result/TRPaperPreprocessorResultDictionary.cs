/*
 * Dictionary of paper preprocessor results keyed by preprocessor family code, holding one result
 * per family. The static pair converts every entry to and from
 * SerializableTRPaperPreprocessorResult and keeps the keys. SetTestingPaperPreprocessorResult
 * replaces any existing entry for the same family, and GetTestingPaperPreprocessorResult returns
 * null when a family is missing.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.TestingRun;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess;
using TelleRio.SubSystem.CBT.TestingRun.Package;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result {
    /// <summary>
    /// 预处理结果权集合（以预处理器器族代码为Key键）
    /// </summary>
    /// <remarks>
    /// FSM级别：S?
    /// </remarks>
    public class TRPaperPreprocessorResultDictionary : Dictionary<string, TRPaperPreprocessorResultBase> {


        /// <summary>
        /// Builds a new dictionary and leaves the input unchanged. Each key is copied from the
        /// source dictionary, not re-read from the result's family code.
        /// </summary>
        public static TRPaperPreprocessorResultDictionary ToSerializableResults(TRPaperPreprocessorResultDictionary preprocessorResults) {
            TRPaperPreprocessorResultDictionary serializableResults = new TRPaperPreprocessorResultDictionary();
            foreach (string key in preprocessorResults.Keys) {
                serializableResults.Add(key, SerializableTRPaperPreprocessorResult.ToSerializableResult(preprocessorResults[key]));
            }
            return serializableResults;
        }

        public static TRPaperPreprocessorResultDictionary FromSerializableResults(TRPaperPreprocessorResultDictionary serializableResults) {
            TRPaperPreprocessorResultDictionary preprocessorResults = new TRPaperPreprocessorResultDictionary();
            foreach(string key in serializableResults.Keys) {
                // The type is asserted only in debug builds; in release builds an entry of another
                // type reaches FromSerializableResult as null through the as cast.
                System.Diagnostics.Debug.Assert(serializableResults[key] is SerializableTRPaperPreprocessorResult);
                preprocessorResults.Add(key, SerializableTRPaperPreprocessorResult.FromSerializableResult(serializableResults[key] as SerializableTRPaperPreprocessorResult));
            }
            return preprocessorResults;
        }

        public TRPaperPreprocessorResultDictionary() {

        }

        /// <summary>
        /// 设置测试试卷预处理结果
        /// </summary>
        /// <param name="cbtPaperPreprocessorResult">测试试卷预处理结果</param>
        public void SetTestingPaperPreprocessorResult(TRPaperPreprocessorResultBase cbtPaperPreprocessorResult) {
            // The key is read from the result itself, so a later result of the same family
            // replaces the earlier one instead of throwing.
            if (ContainsKey(cbtPaperPreprocessorResult.PreprocessorFamilyCode)) {
                this[cbtPaperPreprocessorResult.PreprocessorFamilyCode] = cbtPaperPreprocessorResult;
            } else {
                this.Add(cbtPaperPreprocessorResult.PreprocessorFamilyCode, cbtPaperPreprocessorResult);

            }
        }

        /// <summary>
        /// 获取测试试卷预处理结果
        /// </summary>
        /// <param name="preprocessorFamilyCode">预处理器族代码</param>
        /// <returns>若获取失败则为空取。</returns>
        public TRPaperPreprocessorResultBase GetTestingPaperPreprocessorResult(string preprocessorFamilyCode) {
            // Returns null instead of throwing KeyNotFoundException. A null family code still
            // throws ArgumentNullException from ContainsKey.
            return ContainsKey(preprocessorFamilyCode) ? this[preprocessorFamilyCode] : null;
        }

    }

}
