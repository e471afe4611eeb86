/*
 * List form of the preprocessor results, converted item by item to and from the serializable form
 * with order kept. Unlike the dictionary form, it does not keep family codes unique: setting
 * appends, and lookup returns the first item of a family.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.TestingRun;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result {
    /// <summary>
    /// 预处理结果权集合
    /// </summary>
    /// <remarks>
    /// FSM级别：L2
    /// </remarks>
    public class TRPaperPreprocessorResultList : List<TRPaperPreprocessorResultBase> {

        public static TRPaperPreprocessorResultList ToSerializableResults(TRPaperPreprocessorResultList preprocessorResults) {
            TRPaperPreprocessorResultList serializableResults = new TRPaperPreprocessorResultList();
            foreach (TRPaperPreprocessorResultBase preprocessorResult in preprocessorResults) {
                serializableResults.Add(SerializableTRPaperPreprocessorResult.ToSerializableResult(preprocessorResult));
            }
            return serializableResults;
        }

        public static TRPaperPreprocessorResultList FromSerializableResults(TRPaperPreprocessorResultList serializableResults) {
            TRPaperPreprocessorResultList preprocessorResults = new TRPaperPreprocessorResultList();
            foreach (TRPaperPreprocessorResultBase serializableResult in serializableResults) {
                // The type is asserted only in debug builds; in release builds an item of another
                // type is passed on as null.
                System.Diagnostics.Debug.Assert(serializableResult is SerializableTRPaperPreprocessorResult);
                preprocessorResults.Add(SerializableTRPaperPreprocessorResult.FromSerializableResult(serializableResult as SerializableTRPaperPreprocessorResult));
            }
            return preprocessorResults;
        }

        public TRPaperPreprocessorResultList() {

        }

        /// <summary>
        /// 设置测试试卷预处理结果
        /// </summary>
        /// <param name="cbtPaperPreprocessorResult">测试试卷预处理结果</param>
        public void SetTestingPaperPreprocessorResult(TRPaperPreprocessorResultBase cbtPaperPreprocessorResult) {
            // Always appends and never replaces: setting family "A" twice leaves two entries, and
            // a lookup of "A" returns the earlier one.
            Add(cbtPaperPreprocessorResult);
        }

        /// <summary>
        /// 获取测试试卷预处理结果
        /// </summary>
        /// <param name="preprocessorFamilyCode">预处理器族代码</param>
        /// <returns>若获取失败则为空取。</returns>
        public TRPaperPreprocessorResultBase GetTestingPaperPreprocessorResult(string preprocessorFamilyCode) {
            // Find returns null when nothing matches. string.Equals compares ordinally and treats
            // two nulls as equal, so a null code matches an item whose family code is null.
            return Find(item => string.Equals(item.PreprocessorFamilyCode, preprocessorFamilyCode));
        }
    }

}
