/*
 * Contract for a standard answer that renders itself as text for scoring details.
 */
namespace TALVEVEX.DorsaLin.DorsaLinRule
{
    public interface IStdAnswer
    {
        string GetStdAnswerToString();
    }
}
