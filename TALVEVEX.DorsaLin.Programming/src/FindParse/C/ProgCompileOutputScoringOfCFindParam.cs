/*
 * A C-specific compile parameter that inherits all compiling, logging and answer behaviour
 * unchanged.
 */
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
namespace TALVEVEX.DorsaLin.Programming.FindParse.C
{
    public class ProgCompileOutputScoringOfCFindParam:ProgCompileScoringFindParam 
    {
    }
}
