/*
 * Holds the location parameters of a Word SmartArt check: the text to find plus paragraph,
 * SmartArt and node numbers, each kept in a plain backing field.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam
{
    public abstract class AbstractWordParseParamOfSmartArt : AbstractFindParseParam
    {
        /// <summary>
        /// Each number defaults to 1, so a parameter left unset still points at a first element;
        /// Find gets no default and stays null.
        /// </summary>
        public AbstractWordParseParamOfSmartArt()
        {
            this.Para = 1;
            this.SmartArtNum = 1;
            this.SmartArtNodeNum = 1;
        }

        /// <summary>
        /// 要判断的文字
        /// </summary>
        private string find;
        public string Find
        {
            get { return find; }
            set { find = value; }
        }

        /// <summary>
        /// para:段落号--位置1
        /// </summary>
        private int para;
        public int Para
        {
            get { return para; }
            set { para = value; }
        }

        /// <summary>
        /// 本字段是指第几个SmartArt对象
        /// </summary>
        private int smartArtNum;
        public int SmartArtNum
        {
            get { return smartArtNum; }
            set { smartArtNum = value; }
        }

        /// <summary>
        /// Backing field of SmartArtNodeNum, which the constructor sets to 1.
        /// </summary>
        private int smartArtNodeNum;
        /// <summary>
        /// 要判断SmartArt 那个节点内容
        /// </summary>
        public int SmartArtNodeNum
        {
            get { return smartArtNodeNum; }
            set { smartArtNodeNum = value; }
        }
    }
}
