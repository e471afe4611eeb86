/*
 * An XML entity that mirrors an assessment. SID, name and code are attributes, attribute values
 * are one element, and papers are a list whose entries are converted by PFAssessmentPaper.
 * FromAssessment and ToAssessment copy these parts in both directions, and Serialize and
 * Deserialize pass the entity to ProfileSerializer.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Model.Paper;

namespace TelleRio.Biz.Profile.Entity.Assessment
{
    [XmlType(TypeName = "Assessment")]
    public class PFAssessment
    {
        [XmlAttribute]
        public String SID;

        [XmlAttribute]
        public String Name;

        [XmlAttribute]
        public String Code;

        [XmlElement]
        public String AttrVals;

        /// <summary>
        /// The list starts out empty rather than null, so FromAssessment can add to it straight
        /// away.
        /// </summary>
        [XmlArray]
        public List<PFAssessmentPaper> Papers = new List<PFAssessmentPaper>();

        public static PFAssessment FromAssessment(TransferAssessment assessment)
        {
            PFAssessment pfAssessment = new PFAssessment();
            pfAssessment.SID = assessment.SID;
            pfAssessment.Name = assessment.Name;
            pfAssessment.Code = assessment.Code;
            pfAssessment.AttrVals = assessment.AttrVals;
            // Papers are added in the model's enumeration order, so a round trip keeps their
            // order.
            foreach (TransferPaper paper in assessment.Papers)
            {
                pfAssessment.Papers.Add(PFAssessmentPaper.FromPaper(paper));
            }
            return pfAssessment;
        }

        public static TransferAssessment ToAssessment(PFAssessment pfAssessment)
        {
            // The four scalar values go through the constructor. Papers are then added to the new
            // model's own collection, one converted entity at a time.
            TransferAssessment assessment = new TransferAssessment(pfAssessment.SID, pfAssessment.Name, pfAssessment.Code, pfAssessment.AttrVals);
            foreach (PFAssessmentPaper pfPaper in pfAssessment.Papers)
            {
                assessment.Papers.Add(PFAssessmentPaper.ToPaper(pfPaper));
            }
            return assessment;
        }

        public static PFAssessment Deserialize(string text)
        {
            return ProfileSerializer.DeserializeXml<PFAssessment>(text);
        }

        public static string Serialize(PFAssessment obj)
        {
            return ProfileSerializer.SerializeXml(obj);
        }
    }
}
