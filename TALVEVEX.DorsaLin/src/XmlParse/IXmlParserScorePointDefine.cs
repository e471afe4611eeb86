/*
 * Declares the parser contract that turns one XML element into an IScorePointDefine, which can
 * then compute a score for answer data.
 */
using TALVEVEX.DorsaLin.Welsavio12Quest;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.StdAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.XmlParse
{
    /// <summary>
    /// 这里要注意一点:节点XmlElement只需要是读操作，在解析节点后会调用dispose，所以在
    /// 递归时最好用当时产生的XmlNodeList,而不能将fathe节点在实现xml解析时保存起来，
    /// 然后在类中再使用！
    /// </summary>
    public interface IXmlParserScorePointDefine
    {
        IScorePointDefine ParseXml(System.Xml.XmlElement xe);
    }    

}
