/*
 * Reads and writes a paper timeline as XML text, with entry points for a file, a TextReader or
 * TextWriter, and a string. Load paths turn their source into a string through base-class helpers
 * and call LoadFromString, which deserializes to PFPaperTimeline and then converts to the model.
 * Save paths go through SaveToString, which does the reverse. Unlike the display-view profile,
 * neither direction needs family collections.
 */
using System.IO;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Profile.Entity.Paper.Timeline;

namespace TelleRio.Biz.Profile
{
    /// <summary>
    /// PaperTimelineProfile
    /// </summary>
    public class PaperTimelineProfile : ProfileBase
    {
        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public PaperTimelineProfile() : base() { }

        #endregion

        #region 公共实例方法
        /// <summary>
        /// 从文件加载
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>PaperTimeline对象</returns>
        public PaperTimeline LoadFromFile(string filePath)
        {
            // The file text is read completely before parsing begins.
            return LoadFromString(ReadFromFile(filePath));
        }

        /// <summary>
        /// 保存至文件
        /// </summary>
        /// <param name="paperTimeline">PaperTimeline对象</param>
        /// <param name="filePath">文件路径</param>
        public void SaveToFile(PaperTimeline paperTimeline, string filePath)
        {
            // SaveToString finishes before WriteToFile is called, so a conversion error writes
            // nothing.
            WriteToFile(SaveToString(paperTimeline), filePath);
        }

        /// <summary>
        /// 从TextReader加载
        /// </summary>
        /// <param name="textReader">TextReader</param>
        /// <returns>PaperTimeline对象</returns>
        public PaperTimeline LoadFromTextReader(TextReader textReader)
        {
            return LoadFromString(ReadFromTextReader(textReader));
        }

        /// <summary>
        /// 保存至TextWrite
        /// </summary>
        /// <param name="paperTimeline">PaperTimeline对象</param>
        /// <param name="textWriter">TextWrite</param>
        public void SaveToTextWriter(PaperTimeline paperTimeline, TextWriter textWriter)
        {
            // Same order here: the writer receives text only after the whole conversion has
            // succeeded.
            WriteToTextWriter(SaveToString(paperTimeline), textWriter);
        }

        /// <summary>
        /// 从字符串加载
        /// </summary>
        /// <param name="s">字符串</param>
        /// <returns>PaperTimeline对象</returns>
        public PaperTimeline LoadFromString(string s)
        {
            var pfPaperTimelineSet = PFPaperTimeline.Deserialize(s);

            // The deserialized object feeds straight into the conversion, so an XML error stops
            // the load before any model timeline is built.
            return PFPaperTimeline.ToPaperTimeline(pfPaperTimelineSet);
        }

        /// <summary>
        /// 保存至字符串
        /// </summary>
        /// <param name="paperTimeline">PaperTimeline对象</param>
        /// <returns>字符串</returns>
        public string SaveToString(PaperTimeline paperTimeline)
        {
            var pfPaperTimelineSet = PFPaperTimeline.FromPaperTimeline(paperTimeline);

            return PFPaperTimeline.Serialize(pfPaperTimelineSet);
        }

        #endregion
    }
}
