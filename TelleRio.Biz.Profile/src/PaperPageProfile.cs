/*
 * Loads and saves a paper's pages as XML. Text becomes a PFPaperPage entity and then a PaperPage
 * model, and saving runs the reverse. The file methods wrap the string methods using ProfileBase's
 * encoded file I/O.
 */
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Profile.Entity.Paper.Page;

namespace TelleRio.Biz.Profile
{
    /// <summary>
    /// 试卷页面档案
    /// </summary>
    public class PaperPageProfile : ProfileBase
    {
        public PaperPage LoadFromFile(string filePath)
        {
            return LoadFromString(ReadFromFile(filePath));
        }

        public void SaveToFile(PaperPage paperPage, string filePath)
        {
            WriteToFile(SaveToString(paperPage), filePath);
        }

        public PaperPage LoadFromString(string s)
        {
            return PFPaperPage.ToPaperPage(PFPaperPage.Deserialize(s));
        }

        public string SaveToString(PaperPage paperPage)
        {
            return PFPaperPage.Serialize(PFPaperPage.FromPaperPage(paperPage));
        }
    }
}
