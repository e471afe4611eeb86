/*
 * Reads a shape property from a Word document over COM. GetKsAnswer requires a _Document and maps
 * OpvbKey.PropKey to a WordShapeEnu value. It then walks the shape collection: only the
 * ShapeNum-th shape when ShapeNum is positive, otherwise every shape from 1 to the count. Group
 * shapes are opened and each member is handled on its own. Every visited shape goes through
 * GetRes, which receives the shared answer object and a ref flag that can end the walk early. When
 * the walk runs to the end, trailing '|' characters are trimmed from the collected text.
 */
using System;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
    public partial class WordParseParamOfShapeCom : AbstractWordParseParamOfShape
    {
        ILogger log = LoggerClient.GetLogger("WordParseParamOfShapeCom");
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Document doc = obj as _Document;
            if (doc == null)
            {
                throw new IllegalMarkParamException("WordParseParamOfShapeCom", "不是要求的MSWord._Document类型");
            }

            WordShapeEnu eType = WordShapeEnu.NotSupport;
            try
            {
                eType = (WordShapeEnu)Enum.Parse(typeof(WordShapeEnu), OpvbKey.PropKey, true);
            }
            catch
            {
                eType = WordShapeEnu.NotSupport;
            }
            KsAnswerOfString ks = new KsAnswerOfString();
            if (eType == WordShapeEnu.NotSupport)
            {
                ks.ErrInfo = "不支持的属性类型！";
                return ks;
            }

            int iTotalShapeNum = doc.Shapes.Count;
            // Only an index past the end is rejected: with 5 shapes, ShapeNum 7 returns this
            // error, while 0 or a negative value passes and selects every shape.
            if (iTotalShapeNum < this.ShapeNum) 
            {
                ks.ErrInfo = "文档中没有第'" + this.ShapeNum.ToString() + "'个Shape!";
                return ks;
            }

            int iShapeStaticNum = 1;
            int iShapeEndNum = iTotalShapeNum;
            // With ShapeNum 3 the loop runs only for i = 3; with ShapeNum 0 and 5 shapes it runs
            // for i = 1 to 5.
            if (this.ShapeNum > 0) iShapeStaticNum = iShapeEndNum = this.ShapeNum;
            for (int i = iShapeStaticNum; i <= iShapeEndNum; i++)
            {
                // The COM Range call takes its 1-based index as a boxed object passed by ref.
                Object indexShape = i;
                ShapeRange childShapes = doc.Shapes.Range(ref indexShape);
                // For a group, the group shape itself is never passed to GetRes, only each of its
                // members.
                if (childShapes.Type == MsoShapeType.msoGroup)
                { 
                    for (int j = 1; j <= childShapes.GroupItems.Count; j++)
                    {
                        Object indexGroupShape = j;
                        ShapeRange grpShape = childShapes.GroupItems.Range(ref indexGroupShape);
                        // The flag is reset for each shape; when GetRes sets it, the current
                        // answer is returned at once and skips the '|' trimming at the end.
                        bool isEndCircle = false;
                        ks = this.GetRes(eType, grpShape, ks, ref isEndCircle);
                        if (isEndCircle)
                        {
                            return ks;
                        }
                    }
                }
                else
                {
                    bool isEndCircle = false;
                    ks = this.GetRes(eType, childShapes, ks, ref isEndCircle);
                    if (isEndCircle)
                    {
                        return ks;
                    }
                }
            }            
            // Removes every trailing '|', so text such as "a|b||" becomes "a|b".
            ks.KsAnswerTxt = ks.KsAnswerTxt.TrimEnd(new char[]{'|'});
            return ks;
        }
    }
}
