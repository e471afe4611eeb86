/*
 * Searches the text frames of a Word document's shapes for text and reads a property, either in
 * one numbered shape or across all shapes, and returns the first result whose search reports no
 * error.
 */
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using Microsoft.Office.Interop.Word;
using _Document = Microsoft.Office.Interop.Word._Document;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
    public partial class WordParseParamOfTextFrameFindCom
    {
        /// <summary>
        /// 在第 frameNum 个图形的文本框中（frameNum 小于 1 时依次查所有图形，取第一个没有出错的结果）
        /// 由 ShapeFind 查找文字并读取属性；出错时由 errMsg 给出原因。
        /// </summary>
        private string WordParaFind(_Document doc, int frameNum, string find, int para, WordTextFrameFindEnum type, out string errMsg)
        {
            errMsg = string.Empty;
            // When frameNum is below 1, the loop runs from 1 to doc.Shapes.Count; frameNum 3
            // checks only shape 3.
            int first = frameNum > 0 ? frameNum : 1;
            int last = frameNum > 0 ? frameNum : doc.Shapes.Count;
            for (int i = first; i <= last; i++)
            {
                object index = i;
                ShapeRange shape = doc.Shapes.Range(ref index);
                string result = ShapeFind(shape, find, para, type, out errMsg);
                if (string.IsNullOrEmpty(errMsg))
                    return result;
            }
            // Reached only when every searched shape reported an error, so errMsg holds the last
            // shape's error; it stays empty if the loop never ran because the document has no
            // shapes.
            return string.Empty;
        }
    }
}
