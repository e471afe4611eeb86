/*
 * Loads and saves an assessment as XML. Text goes through PFAssessment.Deserialize into the XML
 * entity, and ToAssessment then builds the model. Saving runs the same steps in reverse. The file
 * methods wrap the string methods with ProfileBase's file I/O and its fixed encoding.
 */
using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Profile.Entity.Assessment;

namespace TelleRio.Biz.Profile
{
    /// <summary>
    /// 测评科目档案：TransferAssessment 与 Assessment XML（试卷只记标识）之间的转换
    /// </summary>
    public class AssessmentProfile : ProfileBase
    {
        public TransferAssessment LoadFromFile(string filePath)
        {
            return LoadFromString(ReadFromFile(filePath));
        }

        public void SaveToFile(TransferAssessment assessment, string filePath)
        {
            WriteToFile(SaveToString(assessment), filePath);
        }

        public TransferAssessment LoadFromString(string s)
        {
            return PFAssessment.ToAssessment(PFAssessment.Deserialize(s));
        }

        public string SaveToString(TransferAssessment assessment)
        {
            return PFAssessment.Serialize(PFAssessment.FromAssessment(assessment));
        }
    }
}
