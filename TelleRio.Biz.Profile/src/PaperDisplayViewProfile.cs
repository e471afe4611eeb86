/*
 * Reads and writes a paper display view as XML text, from or to a file, a TextReader or
 * TextWriter, or a string. Every load path first gets the text through a base-class helper and
 * then calls LoadFromString, and every save path builds the text in SaveToString before writing
 * it. Loading needs the caller's item and page family collections, while the display-view family
 * tables come from the static ItemDisplayViewFamily.Familys and PageDisplayViewFamily.Familys.
 * Saving needs no families.
 */
using System.IO;
using static TelleRio.Biz.Model.Item.ItemFamily;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Model.Paper.DisplayView;
using static TelleRio.Biz.Model.Paper.Page.PageFamily;
using TelleRio.Biz.Profile.Entity.Paper.DisplayView;

namespace TelleRio.Biz.Profile
{
    /// <summary>
    /// PaperDisplayViewProfile
    /// </summary>
    public class PaperDisplayViewProfile : ProfileBase
    {
        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public PaperDisplayViewProfile() : base() { }

        #endregion

        #region 公共实例方法
        /// <summary>
        /// 从文件加载
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="itemFamilies">ItemFamilyCollection对象</param>
        /// <param name="pageFamilies">PageFamilyCollection对象</param>
        /// <returns>PaperDisplayView对象</returns>
        public PaperDisplayView LoadFromFile(string filePath, ItemFamilyCollection itemFamilies, PageFamilyCollection pageFamilies)
        {
            // The file content is obtained as one string first, so parse errors appear only after
            // reading has finished.
            return LoadFromString(ReadFromFile(filePath), itemFamilies, pageFamilies);
        }

        /// <summary>
        /// 保存至文件
        /// </summary>
        /// <param name="paperMark">PaperDisplayView对象</param>
        /// <param name="filePath">文件路径</param>
        public void SaveToFile(PaperDisplayView paperMark, string filePath)
        {
            // The text is fully built before WriteToFile is called, so a conversion failure leaves
            // the file untouched.
            WriteToFile(SaveToString(paperMark), filePath);
        }

        /// <summary>
        /// 从TextReader加载
        /// </summary>
        /// <param name="textReader">TextReader</param>
        /// <param name="itemFamilies">ItemFamilyCollection对象</param>
        /// <param name="pageFamilies">PageFamilyCollection对象</param>
        /// <returns>PaperDisplayView对象</returns>
        public PaperDisplayView LoadFromTextReader(TextReader textReader, ItemFamilyCollection itemFamilies, PageFamilyCollection pageFamilies)
        {
            // The reader's text is taken as one string, and parsing starts only after that.
            return LoadFromString(ReadFromTextReader(textReader), itemFamilies, pageFamilies);
        }

        /// <summary>
        /// 保存至TextWrite
        /// </summary>
        /// <param name="paperMark">PaperDisplayView对象</param>
        /// <param name="textWriter">TextWriter</param>
        public void SaveToTextWriter(PaperDisplayView paperMark, TextWriter textWriter)
        {
            // Same order as SaveToFile: nothing is written to the writer if the conversion throws.
            WriteToTextWriter(SaveToString(paperMark), textWriter);
        }

        /// <summary>
        /// 从字符串加载
        /// </summary>
        /// <param name="s">字符串</param>
        /// <param name="itemFamilies">ItemFamilyCollection对象</param>
        /// <param name="pageFamilies">PageFamilyCollection对象</param>
        /// <returns>PaperDisplayView对象</returns>
        public PaperDisplayView LoadFromString(string s, ItemFamilyCollection itemFamilies, PageFamilyCollection pageFamilies)
        {
            // Malformed XML fails here, before the conversion below runs.
            var pfPaperDisplayView = PFPaperDisplayView.Deserialize(s);

            // The two static display-view family tables are the same for every call; only the item
            // and page families vary with the caller.
            return PFPaperDisplayView.ToPaperDisplayView(pfPaperDisplayView, itemFamilies, ItemDisplayViewFamily.Familys, pageFamilies, PageDisplayViewFamily.Familys);
        }

        /// <summary>
        /// 保存至字符串
        /// </summary>
        /// <param name="paperMark">PaperDisplayView对象</param>
        /// <returns>字符串</returns>
        public string SaveToString(PaperDisplayView paperMark)
        {
            var pfPaperDisplayView = PFPaperDisplayView.FromPaperDisplayView(paperMark);

            return PFPaperDisplayView.Serialize(pfPaperDisplayView);
        }

        #endregion

    }
}
