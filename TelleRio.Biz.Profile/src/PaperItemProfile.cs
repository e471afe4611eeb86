/*
 * Loads and saves a PaperItem as XML text from a file, a TextReader or a string. The file and
 * reader overloads only move text through ProfileBase helpers, and they share LoadFromString and
 * SaveToString, which do the conversion between the model and PFPaperItem.
 */
using System.IO;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Profile.Entity.Paper.Item;
using TelleRio.Support.Functions.TransformContent;

namespace TelleRio.Biz.Profile
{
    public class PaperItemProfile : ProfileBase
    {
        public PaperItemProfile()
            : base()
        {
        }

        #region 文件操作
        /// <summary>
        /// 从路径文件导入
        /// </summary>
        public PaperItem LoadFromFile(string filePath)
        {
            // The whole file is read into a string before it is parsed.
            return this.LoadFromString(this.ReadFromFile(filePath));
        }

        /// <summary>
        /// 保存到路径文件
        /// </summary>
        public void SaveToFile(PaperItem paperItemFamily, string filePath)
        {
            // The whole document is built as a string before anything is written.
            this.WriteToFile(this.SaveToString(paperItemFamily), filePath);
        }
        #endregion

        #region 内存
        /// <summary>
        /// 从内存读取
        /// </summary>
        public PaperItem LoadFromTextReader(TextReader textReader)
        {
            return this.LoadFromString(this.ReadFromTextReader(textReader));
        }

        /// <summary>
        /// 保持数据到内存
        /// </summary>
        public void SaveToTextWriter(PaperItem paperItemFamily, TextWriter textWriter)
        {
            this.WriteToTextWriter(this.SaveToString(paperItemFamily), textWriter);
        }
        #endregion

        #region 字符串
        /// <summary>
        /// 从字符串读取
        /// </summary>
        public PaperItem LoadFromString(string s)
        {
            // Deserializing yields the profile entity, which ToPaperItem then turns into the model
            // object.
            return PFPaperItem.ToPaperItem(PFPaperItem.Deserialize(s));
        }

        /// <summary>
        /// 保持数据到字符串
        /// </summary>
        public string SaveToString(PaperItem paperItem)
        {
            // The model is first converted into a PFPaperItem, and only that entity is serialized.
            return PFPaperItem.Serialize(PFPaperItem.FromPaperItem(paperItem));
        }
        #endregion
    }
}
