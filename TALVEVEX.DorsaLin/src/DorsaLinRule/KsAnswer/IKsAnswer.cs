
/*
 * Contract for an answer value that reports its description and answer information as text.
 */
namespace TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer
{
    public interface IKsAnswer
    {
        string GetKsAnswerDesc();

        //提供相关考生作答信息
        string GetKsAnswerInfo();
    }
}
