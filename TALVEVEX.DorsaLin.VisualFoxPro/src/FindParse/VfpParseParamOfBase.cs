/*
 * Holds the locating data that every Visual FoxPro find parameter shares and fixes the contract
 * its subclasses implement. The XML rule parsers copy the descriptor attributes and three spare
 * define attributes into these properties. GetKsAnswer then turns a target object into an answer,
 * with PropKey choosing what to extract.
 */
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse
{
    /// <summary>
    ///  Vfp参数基类
    /// </summary>
    public abstract class VfpParseParamOfBase : IFindParseParam
    {
        //需要的参数:定位参数1:属性类型 2:目标对象名  

        private string propKey;

        /// <summary>
        /// Names the kind of value to extract. The form-program subclass parses it
        /// case-insensitively into VfpFormProgramEnum and rejects names it does not know.
        /// </summary>
        public string PropKey
        {
            get { return this.propKey; }
            set { this.propKey = value; }
        }

        private string propKeyDesc;

        public string PropKeyDesc
        {
            get { return this.propKeyDesc; }
            set { this.propKeyDesc = value; }
        }

        private string propKeyParam;

        public string PropKeyParam
        {
            get { return propKeyParam; }
            set { this.propKeyParam = value; }
        }

        private string returnDataType;

        public string ReturnDataType
        {
            get { return returnDataType; }
            set { this.returnDataType = value; }
        }


        private string define1;

        public string Define1
        {
            get { return define1; }
            set { this.define1 = value; }
        }

        private string define2;

        public string Define2
        {
            get { return define2; }
            set { this.define2 = value; }
        }

        private string define3;

        public string Define3
        {
            get { return define3; }
            set { this.define3 = value; }
        }

        private ILogger log = LoggerClient.GetLogger("VfpParseParamOfBase");


        /// <summary>
        ///   获取库内容
        /// </summary>
        /// <param name="obj"> 预定义的用作被查找的目标对象,比如dll或者Viusual Fox Pro的Form对象，通常是他们的完整路径 </param>
        /// <param name="scoringResourcePath"> </param>
        /// <returns> </returns>
        public abstract IKsAnswer GetKsAnswer(object obj, string scoringResourcePath);

        /// <summary>
        /// Subclasses provide a text form of their parameters.
        /// </summary>
        public abstract string GetFindParseParamToString();
    }
}
