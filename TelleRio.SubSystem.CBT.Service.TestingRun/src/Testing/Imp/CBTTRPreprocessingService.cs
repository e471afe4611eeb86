/*
 * Runs every registered preprocessor family over the papers of an assessment, or over a single
 * paper. The result has one entry per paper, and each paper entry has one result per family. Each
 * family's preprocessor type is instantiated from its assembly name and type name. When a prior
 * result is given, the matching paper result and then the matching family result are looked up and
 * passed to the preprocessor so it can replay them.
 */
using TelleRio.Support.Functions;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Preprocessor;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp
{
    /// <summary>
    /// 预处理服务：按注册的预处理器族依次处理试卷；给出先前结果时，各预处理器按先前结果重放。
    /// </summary>
    public class CBTTRPreprocessingService : ITRPreprocessingService
    {
        private TRPaperPreprocessorFamily.TestingRunPaperPreprocessorFamilyCollection familys;

        public CBTTRPreprocessingService(TRPaperPreprocessorFamily.TestingRunPaperPreprocessorFamilyCollection familys)
        {
            this.familys = familys;
        }

        public TRAssessmentPreprocessResult PreprocessingAssessment(TRAssessment assessment, TRAssessmentPreprocessResult priorPreprocessResult)
        {
            var result = new TRAssessmentPreprocessResult(assessment.SID);
            foreach (TRPaper paper in assessment.Papers)
            {
                // A null prior result, or a paper that is missing from it, gives null as that
                // paper's prior result.
                var priorPaperResult = priorPreprocessResult == null ? null
                    : priorPreprocessResult.PaperPreprocessResults.Find(x => x.PaperSID == paper.SID);
                result.PaperPreprocessResults.Add(PreprocessingPaper(assessment.SID, paper, priorPaperResult));
            }
            return result;
        }

        public TRPaperPreprocessResult PreprocessingPaper(TRPaper paper, TRPaperPreprocessResult priorPreprocessResult)
        {
            // Entry point for a single paper; here the assessment SID passed to the preprocessors
            // is null.
            return PreprocessingPaper(null, paper, priorPreprocessResult);
        }

        protected TRPaperPreprocessResult PreprocessingPaper(string assessmentSID, TRPaper paper, TRPaperPreprocessResult priorPreprocessResult)
        {
            var result = new TRPaperPreprocessResult(paper.SID);
            foreach (TRPaperPreprocessorFamily family in familys)
            {
                // A new preprocessor instance is created for each family and each paper, so three
                // families over two papers create six instances.
                var preprocessor = InstanceHelper.Create<ITRPaperPreprocessor>(family.TypeAssemblyName, family.TypeFullName);
                var priorResult = priorPreprocessResult == null ? null
                    : priorPreprocessResult.PreprocessorResults.GetTestingPaperPreprocessorResult(family.Code);
                result.PreprocessorResults.SetTestingPaperPreprocessorResult(preprocessor.Preprocessing(assessmentSID, paper, priorResult));
            }
            return result;
        }
    }
}
