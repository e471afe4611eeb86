using System.Collections.Generic;
using TelleRio.Support.Functions;

namespace TelleRio.Biz.Model.Paper.Summary
{
    /// <summary>
    /// 试卷概要列表
    /// </summary>
    public class PaperSummaryManifest
    {
        /// <summary>
        /// 初始化类<see cref="PaperSummaryManifest"/>的新实例。
        /// </summary>
        public PaperSummaryManifest()
        {
            // A fresh manifest starts with an empty list rather than null, so callers can add
            // without checking.
            Papers = new List<PaperSummary>();
        }

        /// <summary>
        /// 从字符串<paramref name="s"/>中读取清单对象
        /// </summary>
        /// <param name="s">XML字符串</param>
        /// <returns></returns>
        public static PaperSummaryManifest LoadFromString(string s)
        {
            // Papers has a public setter, so the serializer can replace the whole list when it
            // reads XML.
            return SerializerHelper.LoadObjFromXML<PaperSummaryManifest>(s);
        }

        /// <summary>
        /// 将<paramref name="obj"/>写入到XML字符串中
        /// </summary>
        /// <param name="obj">The obj.</param>
        public static string SaveToString(PaperSummaryManifest obj)
        {
            // LoadFromString reads what this writes; renaming Papers or PaperSummaryManifest
            // changes the XML and breaks reading text saved earlier.
            return SerializerHelper.SaveXmlFromObj(obj);
        }

        /// <summary>
        /// 从<paramref name="filePath"/>文件中读取清单对象
        /// </summary>
        /// <param name="filePath"></param>
        public static PaperSummaryManifest LoadFromFile(string filePath)
        {
            return SerializerHelper.LoadObjFromXMLFile<PaperSummaryManifest>(filePath);
        }

        /// <summary>
        /// Writes the same XML as SaveToString, so LoadFromFile can read the file back.
        /// </summary>
        public static void SaveToFile(string filePath, PaperSummaryManifest obj)
        {
            SerializerHelper.SaveXmlFileFromObj(filePath, obj);
        }

        /// <summary>
        /// 清单内容
        /// </summary>
        public List<PaperSummary> Papers { get; set; }
    }
}
