/*
 * Loads and saves a PaperRelation as XML text through files, text readers and writers, or strings.
 * Every path goes through LoadFromString or SaveToString, which convert between the model and
 * PFPaperRelation and call its serializer. The file and stream methods only add the reading and
 * writing inherited from ProfileBase.
 */
using System;

using TelleRio.Biz.Profile.Entity.Paper.Relation;
using TelleRio.Biz.Model.Paper.Relation;

namespace TelleRio.Biz.Profile
{
    public class PaperRelationProfile : ProfileBase
    {
        public PaperRelationProfile()
            : base()
        {
        }

        public PaperRelation LoadFromFile(string filePath)
        {
            // Reads the whole file into a string first, then parses it.
            return LoadFromString(ReadFromFile(filePath));
        }

        public void SaveToFile(PaperRelation paperRelation, string filePath)
        {
            WriteToFile(SaveToString(paperRelation), filePath);
        }
        //---------------------TextReader|TextWriter----------------
        public PaperRelation LoadFromTextReader(System.IO.TextReader textReader)
        {
            return LoadFromString(ReadFromTextReader(textReader));
        }

        public void SaveToTextWriter(PaperRelation paperRelation, System.IO.TextWriter textWriter)
        {
            WriteToTextWriter(SaveToString(paperRelation), textWriter);
        }
        //---------------------String----------------
        public PaperRelation LoadFromString(string s)
        {
            // Deserializes to the XML form first, then converts that form to the model.
            return PFPaperRelation.ToPaperRelation(PFPaperRelation.Deserialize(s));
        }

        public string SaveToString(PaperRelation paperRelation)
        {
            return PFPaperRelation.Serialize(PFPaperRelation.FromPaperRelation(paperRelation));
        }
    }
}
