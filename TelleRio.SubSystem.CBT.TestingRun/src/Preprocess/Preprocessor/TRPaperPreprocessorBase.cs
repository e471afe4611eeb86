/*
 * The base for paper preprocessors. GetFamily looks up the registered family by the runtime type's
 * full name, so the family follows the concrete subclass and not this base. PrintPreprocessing
 * writes the subclass name to debug output.
 */
using System;
using System.Diagnostics;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Preprocessor
{
    /// <summary>
    /// 试卷预处理器基类：族由预处理器类型在已注册的族中查得。
    /// </summary>
    public abstract class TRPaperPreprocessorBase : ITRPaperPreprocessor
    {
        public virtual TRPaperPreprocessorFamily GetFamily()
        {
            return TRPaperPreprocessorFamily.Familys.GetByTypeFullName(GetType().FullName);
        }

        public abstract TRPaperPreprocessorResultBase Preprocessing(String assessmentSID, TRPaper paper, TRPaperPreprocessorResultBase priorPreprocessorResult);

        protected void PrintPreprocessing()
        {
            Debug.WriteLine(String.Format("Preprocessing: {0}", GetType().Name));
        }
    }
}
