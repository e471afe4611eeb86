/*
 * Loads and saves a paper structure as XML, to and from strings, files, or text readers and
 * writers. Loading needs an item pool, which is passed down to PFPaperStruct.ToPaperStruct. Saving
 * needs none. Every load path reads the whole text first and then uses LoadFromString.
 */
using System.IO;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Profile.Entity.Paper.Struct;

namespace TelleRio.Biz.Profile
{
    /// <summary>
    /// 试卷结构档案；读入时按问题池还原条目
    /// </summary>
    public class PaperStructProfile : ProfileBase
    {
        public PaperStruct LoadFromFile(string filePath, ItemPool itemPool)
        {
            return LoadFromString(ReadFromFile(filePath), itemPool);
        }

        public void SaveToFile(PaperStruct paperStruct, string filePath)
        {
            WriteToFile(SaveToString(paperStruct), filePath);
        }

        public PaperStruct LoadFromTextReader(TextReader textReader, ItemPool itemPool)
        {
            return LoadFromString(ReadFromTextReader(textReader), itemPool);
        }

        public void SaveToTextWriter(PaperStruct paperStruct, TextWriter textWriter)
        {
            // The whole XML string is built before anything is written, so a failed conversion
            // writes nothing to the writer.
            WriteToTextWriter(SaveToString(paperStruct), textWriter);
        }

        public PaperStruct LoadFromString(string s, ItemPool itemPool)
        {
            return PFPaperStruct.ToPaperStruct(PFPaperStruct.Deserialize(s), itemPool);
        }

        public string SaveToString(PaperStruct paperStruct)
        {
            return PFPaperStruct.Serialize(PFPaperStruct.FromPaperStruct(paperStruct));
        }
    }
}
