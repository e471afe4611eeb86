/*
 * Declares an empty class that has only a parameterless constructor and holds no constants or
 * state.
 */
namespace TALVEVEX.DorsaLin.CommonUtils
{
    public class DBScoringConst
    {
        public DBScoringConst()
        {

        }
    }
}
