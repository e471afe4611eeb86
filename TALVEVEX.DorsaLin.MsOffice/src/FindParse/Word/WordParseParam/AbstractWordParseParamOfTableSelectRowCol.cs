/*
 * Adds one Find text to the table number, row, column and cell-type parameters inherited from
 * AbstractWordParseParamOfTable, and stores it without checks.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam
{
    /// <summary>
    /// 对于由表{0}第{1}行与第{2}列交叉的单元格选取区域，{3}。
    /// 词语或短语,通常用于查找、替换操作
    /// </summary>
    public abstract class AbstractWordParseParamOfTableSelectRowCol : AbstractWordParseParamOfTable
    {
        //要在表中查找或替换的文本内容（区分大小写）
        private string find;

        public string Find
        {
            get { return find; }
            set { find = value; }
        }

    }

}
