/*
 * Reads and writes a paper UI section sheet as XML text, from or to a file, a TextReader or
 * TextWriter, or a string. Every load ends in LoadFromString, which deserializes a
 * PFPaperUISectionSheet and converts it to the model. Every save goes through SaveToString, which
 * converts first and then serializes. The conversion needs no family collections and no item
 * source.
 */
using System.IO;
using static TelleRio.Biz.Model.Item.ItemFamily;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Model.Paper.DisplayView;
using static TelleRio.Biz.Model.Paper.Page.PageFamily;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Profile.Entity.Paper.DisplayView;
using TelleRio.Biz.Profile.Entity.Paper.SectionSheet.UI;

namespace TelleRio.Biz.Profile
{
    /// <summary>
    /// PaperUISectionSheetProfile
    /// </summary>
    public class PaperUISectionSheetProfile : ProfileBase
    {
        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public PaperUISectionSheetProfile() : base() { }

        #endregion

        #region 公共实例方法
        /// <summary>
        /// 从文件加载
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>PaperUISectionSheet对象</returns>
        public PaperUISectionSheet LoadFromFile(string filePath)
        {
            // The file text is read in full through the base-class helper before the string load
            // begins.
            return LoadFromString(ReadFromFile(filePath));
        }

        /// <summary>
        /// 保存至文件
        /// </summary>
        /// <param name="paperUISectionSheet">PaperUISectionSheet对象</param>
        /// <param name="filePath">文件路径</param>
        public void SaveToFile(PaperUISectionSheet paperUISectionSheet, string filePath)
        {
            // Conversion and serialization complete before WriteToFile runs, so a failing
            // conversion leaves the target file as it was.
            WriteToFile(SaveToString(paperUISectionSheet), filePath);
        }

        /// <summary>
        /// 从TextReader加载
        /// </summary>
        /// <param name="textReader">TextReader</param>
        /// <returns>PaperUISectionSheet对象</returns>
        public PaperUISectionSheet LoadFromTextReader(TextReader textReader)
        {
            // The reader's text is taken as one string, and parsing starts only after that.
            return LoadFromString(ReadFromTextReader(textReader));
        }

        /// <summary>
        /// 保存至TextWrite
        /// </summary>
        /// <param name="paperUISectionSheet">PaperUISectionSheet对象</param>
        /// <param name="textWriter">TextWriter</param>
        public void SaveToTextWriter(PaperUISectionSheet paperUISectionSheet, TextWriter textWriter)
        {
            // The writer receives text only after SaveToString has succeeded.
            WriteToTextWriter(SaveToString(paperUISectionSheet), textWriter);
        }

        /// <summary>
        /// 从字符串加载
        /// </summary>
        /// <param name="s">字符串</param>
        /// <returns>PaperUISectionSheet对象</returns>
        public PaperUISectionSheet LoadFromString(string s)
        {
            var pfPaperUISectionSheet = PFPaperUISectionSheet.Deserialize(s);

            // This step is the only one that produces model objects; the deserialized profile
            // object serves only as an intermediate and is not kept.
            return PFPaperUISectionSheet.ToPaperUISectionSheet(pfPaperUISectionSheet);
        }

        /// <summary>
        /// 保存至字符串
        /// </summary>
        /// <param name="paperUISectionSheet">PaperUISectionSheet对象</param>
        /// <returns>字符串</returns>
        public string SaveToString(PaperUISectionSheet paperUISectionSheet)
        {
            var pfPaperUISectionSheet = PFPaperUISectionSheet.FromPaperUISectionSheet(paperUISectionSheet);

            // The profile object is only an intermediate form and is not kept after the text is
            // produced.
            return PFPaperUISectionSheet.Serialize(pfPaperUISectionSheet);
        }

        #endregion
    }
}
