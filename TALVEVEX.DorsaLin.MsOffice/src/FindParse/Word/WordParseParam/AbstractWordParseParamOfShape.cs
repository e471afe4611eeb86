/*
 * Abstract parameter base for Word shape lookups that holds a shape number and a find string.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam
{
    public abstract class AbstractWordParseParamOfShape : AbstractFindParseParam
    {
        
        public AbstractWordParseParamOfShape()
            : base()
        {
            // The default of 1 makes the COM reader check only the first shape; 0 or less makes it
            // visit every shape.
            ShapeNum = 1;
        }

        private int shapeNum;
        public int ShapeNum
        {
            get { return shapeNum; }
            set { shapeNum = value; }
        }

        private string find;
        public string Find
        {
            get { return find; }
            set { find = value; }
        }
    }
}
