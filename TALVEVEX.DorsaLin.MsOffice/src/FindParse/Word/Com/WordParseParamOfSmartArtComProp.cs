/*
 * Reads a SmartArt property from a COM Word document in three stages. It first picks the
 * SmartArtNum-th inline shape that carries SmartArt, then the SmartArtNodeNum-th entry of
 * AllNodes, then that node's first child. Each stage answers the keys it can and lets the rest
 * through, so a key goes only as deep as it needs. A missing shape, node or child gives "" with
 * findErr set.
 */
using System;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using MSWord = Microsoft.Office.Interop.Word;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
    public partial class WordParseParamOfSmartArtCom
    {
        /// <summary>
        /// 读取第 SmartArtNum 个带 SmartArt 的图形（从1开始）及其第 SmartArtNodeNum 个节点的属性。
        /// </summary>
        private string GetSmartArtPropVal(MSWord.Document doc, WordSmartArtEnum eType, out string findErr)
        {
            findErr = string.Empty;
            int found = 0;
            dynamic smartArt = null;
            foreach (dynamic shape in doc.InlineShapes)
            {
                // Only inline shapes with SmartArt are counted, and SmartArtNum below 1 counts as
                // 1. Example: with SmartArt in inline shapes 1 and 4, SmartArtNum 2 picks shape 4.
                if (shape.HasSmartArt == Microsoft.Office.Core.MsoTriState.msoTrue && ++found == Math.Max(SmartArtNum, 1))
                {
                    smartArt = shape.SmartArt;
                    break;
                }
            }
            // IsExistsSmartArt is answered before the not-found check, so a miss gives "false",
            // not an error.
            if (eType == WordSmartArtEnum.IsExistsSmartArt)
                return smartArt != null ? "true" : "false";
            if (smartArt == null)
            {
                findErr = "未找到第" + Math.Max(SmartArtNum, 1) + "个SmartArt图形";
                return string.Empty;
            }
            switch (eType)
            {
                case WordSmartArtEnum.SmartArtLayout:
                    return Convert.ToString(smartArt.Layout.Name);
                case WordSmartArtEnum.SmartArtQuickStyle:
                    return Convert.ToString(smartArt.QuickStyle.Name);
                case WordSmartArtEnum.SmartArtColor:
                    return Convert.ToString(smartArt.Color.Name);
                case WordSmartArtEnum.SmartArtNodeCount:
                    return Convert.ToString(smartArt.AllNodes.Count);
            }
            // AllNodes lists every node, child nodes included, so the index counts across levels.
            // A SmartArtNodeNum below 1 means 1.
            int nodeNum = Math.Max(SmartArtNodeNum, 1);
            if (smartArt.AllNodes.Count < nodeNum)
            {
                findErr = "SmartArt图形的节点数小于" + nodeNum;
                return string.Empty;
            }
            dynamic node = smartArt.AllNodes[nodeNum];
            switch (eType)
            {
                case WordSmartArtEnum.SmartArtNodeText:
                    return Convert.ToString(node.TextFrame2.TextRange.Text);
                case WordSmartArtEnum.SmartArtNodeFontName:
                    return Convert.ToString(node.TextFrame2.TextRange.Font.Name);
                case WordSmartArtEnum.SmartArtSubNodeCount:
                    return Convert.ToString(node.Nodes.Count);
            }
            // The remaining keys concern sub-nodes, and only the first child is ever read.
            if (node.Nodes.Count < 1)
            {
                findErr = "第" + nodeNum + "个节点没有子节点";
                return string.Empty;
            }
            dynamic sub = node.Nodes[1];
            switch (eType)
            {
                case WordSmartArtEnum.SmartArtSubNodeFontSize:
                    return Convert.ToString(sub.TextFrame2.TextRange.Font.Size);
                case WordSmartArtEnum.SmartArtSubNodeFontName:
                    return Convert.ToString(sub.TextFrame2.TextRange.Font.Name);
                case WordSmartArtEnum.SmartArtNodeFindSubTextColor:
                    return Convert.ToString(sub.TextFrame2.TextRange.Font.Fill.ForeColor.RGB);
            }
            // Reached by keys that none of the three switches handle.
            findErr = "不支持的属性类型！";
            return string.Empty;
        }
    }
}
