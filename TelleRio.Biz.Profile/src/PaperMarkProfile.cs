/*
 * Loads and saves a paper's marking data as XML. Text becomes a PFPaperMark entity and then a
 * PaperMark model, and saving reverses those steps. The file methods wrap the string methods using
 * ProfileBase's encoded file I/O.
 */
using TelleRio.Biz.Model.Paper.Mark;
using TelleRio.Biz.Profile.Entity.Paper.Mark;

namespace TelleRio.Biz.Profile
{
    /// <summary>
    /// 试卷评分档案
    /// </summary>
    public class PaperMarkProfile : ProfileBase
    {
        public PaperMark LoadFromFile(string filePath)
        {
            return LoadFromString(ReadFromFile(filePath));
        }

        public void SaveToFile(PaperMark paperMark, string filePath)
        {
            WriteToFile(SaveToString(paperMark), filePath);
        }

        public PaperMark LoadFromString(string s)
        {
            return PFPaperMark.ToPaperMark(PFPaperMark.Deserialize(s));
        }

        public string SaveToString(PaperMark paperMark)
        {
            return PFPaperMark.Serialize(PFPaperMark.FromPaperMark(paperMark));
        }
    }
}
