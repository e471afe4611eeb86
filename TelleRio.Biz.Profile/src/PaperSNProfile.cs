using System.IO;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Profile.Entity.Paper.SN;

namespace TelleRio.Biz.Profile
{
    /// <summary>
    /// PaperSNProfile
    /// </summary>
    public class PaperSNProfile : ProfileBase
    {
        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public PaperSNProfile() : base() { }

        #endregion

        #region 公共实例方法
        /// <summary>
        /// 从文件加载
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>PaperSN对象</returns>
        public PaperSN LoadFromFile(string filePath)
        {
            // Reads the whole file to text, then loads it as a string.
            return LoadFromString(ReadFromFile(filePath));
        }

        /// <summary>
        /// 保存至文件
        /// </summary>
        /// <param name="paperSN">PaperSN对象</param>
        /// <param name="filePath">文件路径</param>
        public void SaveToFile(PaperSN paperSN, string filePath)
        {
            // Builds the full XML text before writing the file.
            WriteToFile(SaveToString(paperSN), filePath);
        }

        /// <summary>
        /// 从TextReader加载
        /// </summary>
        /// <param name="textReader">TextReader</param>
        /// <returns>PaperSN对象</returns>
        public PaperSN LoadFromTextReader(TextReader textReader)
        {
            // Consumes the reader into one string, then parses it.
            return LoadFromString(ReadFromTextReader(textReader));
        }

        /// <summary>
        /// 保存至TextWrite
        /// </summary>
        /// <param name="paperSN">PaperSN对象</param>
        /// <param name="textWriter">TextWrite</param>
        public void SaveToTextWriter(PaperSN paperSN, TextWriter textWriter)
        {
            // Serializes fully before writing to the writer.
            WriteToTextWriter(SaveToString(paperSN), textWriter);
        }

        /// <summary>
        /// 从字符串加载
        /// </summary>
        /// <param name="s">字符串</param>
        /// <returns>PaperSN对象</returns>
        public PaperSN LoadFromString(string s)
        {
            // Text is parsed into the entity, then converted to the business model.
            var pfPaperSN = PFPaperSN.Deserialize(s);

            return PFPaperSN.ToPaperSN(pfPaperSN);
        }

        /// <summary>
        /// 保存至字符串
        /// </summary>
        /// <param name="paperSN">PaperSN对象</param>
        /// <returns>字符串</returns>
        public string SaveToString(PaperSN paperSN)
        {
            // Converts to the entity before producing XML text.
            var pfPaperSN = PFPaperSN.FromPaperSN(paperSN);

            return PFPaperSN.Serialize(pfPaperSN);
        }

        #endregion
    }
}
