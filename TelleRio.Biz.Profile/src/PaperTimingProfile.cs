/*
 * Loads and saves a PaperTiming as XML text from a file, a TextReader or a string. The file and
 * reader overloads only move text through ProfileBase helpers, and they share LoadFromString and
 * SaveToString, which convert between the model and PFPaperTiming. Two static methods also
 * serialize a TimingBundleReferCollection by itself, handing the work to PFTimingBundleReferBase,
 * so they need no instance.
 */
using System.IO;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Paper.Timing.Refer;
using TelleRio.Biz.Profile.Entity.Paper.Timing;
using TelleRio.Support.Functions.TransformContent;

namespace TelleRio.Biz.Profile
{
    public class PaperTimingProfile : ProfileBase
    {
        #region 时间引用集合
        /// <summary>
        /// Static, so bundle references can be read without creating a profile object.
        /// </summary>
        public static TimingBundleReferCollection DeserializeTimingBundleRefers(string text)
        {
            return PFTimingBundleReferBase.DeserializeTimingBundleRefers(text);
        }

        /// <summary>
        /// Writes only the reference collection, not a whole PaperTiming.
        /// </summary>
        public static string SerializeTimingBundleRefers(TimingBundleReferCollection timingBundleRefers)
        {
            return PFTimingBundleReferBase.SerializeTimingBundleRefers(timingBundleRefers);
        }
        #endregion

        public PaperTimingProfile()
            : base()
        {
        }

        #region 文件操作
        /// <summary>
        /// 从路径文件导入
        /// </summary>
        public PaperTiming LoadFromFile(string filePath)
        {
            // Reads the full text first, then passes it to LoadFromString for parsing and
            // conversion.
            return this.LoadFromString(this.ReadFromFile(filePath));
        }

        /// <summary>
        /// 保存到路径文件
        /// </summary>
        public void SaveToFile(PaperTiming paperTiming, string filePath)
        {
            // Serializes to a string first, so a failed conversion stops before anything is
            // written to the file.
            this.WriteToFile(this.SaveToString(paperTiming), filePath);
        }
        #endregion

        #region 内存
        /// <summary>
        /// 从内存读取
        /// </summary>
        public PaperTiming LoadFromTextReader(TextReader textReader)
        {
            // Takes the text from the reader and parses it in the same way as a file load.
            return this.LoadFromString(this.ReadFromTextReader(textReader));
        }

        /// <summary>
        /// 保持数据到内存
        /// </summary>
        public void SaveToTextWriter(PaperTiming paperTiming, TextWriter textWriter)
        {
            this.WriteToTextWriter(this.SaveToString(paperTiming), textWriter);
        }
        #endregion

        #region 字符串
        /// <summary>
        /// 从字符串读取
        /// </summary>
        public PaperTiming LoadFromString(string s)
        {
            // Two steps: XML to PFPaperTiming, then PFPaperTiming to the model.
            return PFPaperTiming.ToPaperTiming(PFPaperTiming.Deserialize(s));
        }

        /// <summary>
        /// 保持数据到字符串
        /// </summary>
        public string SaveToString(PaperTiming paperTiming)
        {
            // Converts the model to PFPaperTiming first, because only the profile entity is
            // serialized.
            return PFPaperTiming.Serialize(PFPaperTiming.FromPaperTiming(paperTiming));
        }
        #endregion
    }
}
