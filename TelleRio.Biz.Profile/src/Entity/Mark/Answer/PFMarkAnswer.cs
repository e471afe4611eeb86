/*
 * Converts a mark answer between its in-memory model and an XML-serializable form. FromMarkAnswer
 * copies the family code, capture point SID and alias into attributes and flattens the answer's
 * content to a string. ToMarkAnswer looks the family up by that code, lets the family build a
 * fresh answer for the capture point, then restores alias and content, so the two methods mirror
 * each other.
 */
using TelleRio.Biz.Model.Mark.Answer;
using System.Xml.Serialization;

namespace TelleRio.Biz.Profile.Entity.Mark.Answer
{
    /// <summary>
    /// PF == ProFile
    /// </summary>
    [XmlType(TypeName = "MarkAnswer")]
    public class PFMarkAnswer
    {
        [XmlAttribute]
        public string FamilyCode;

        [XmlAttribute]
        public string CapturePointSID;

        [XmlAttribute]
        public string Alias;

        [XmlElement]
        public string ContentText;

        public static PFMarkAnswer FromMarkAnswer(MarkAnswerBase markAnswer)
        {
            PFMarkAnswer pfMarkAnswer = new PFMarkAnswer();

            pfMarkAnswer.FamilyCode = markAnswer.GetFamily().Code;

            pfMarkAnswer.CapturePointSID = markAnswer.CapturePointSID;

            pfMarkAnswer.Alias = markAnswer.Alias;

            pfMarkAnswer.ContentText = markAnswer.SerializeContentToString();

            return pfMarkAnswer;
        }

        public static MarkAnswerBase ToMarkAnswer(PFMarkAnswer pfMarkAnswer)
        {

            MarkAnswerBase markAnswer = MarkAnswerFamily.MakeMarkAnswer(
                MarkAnswerFamily.Familys[pfMarkAnswer.FamilyCode],
                pfMarkAnswer.CapturePointSID);

            markAnswer.Alias = pfMarkAnswer.Alias;

            markAnswer.DeserializeContentFromString(pfMarkAnswer.ContentText);

            return markAnswer;
        }
    }
}
