/*
 * Declares two directory-path lookups, resource and library, each computed from one
 * evaluation-mark context.
 */
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	public interface INCREMKCandidatePaperEvalMarkPathService
	{
		string GetMarkEvalResourceDirPath(NCREMKCandidatePaperEvalMarkContext context);
		string GetMarkEvalLibDirPath(NCREMKCandidatePaperEvalMarkContext context);
	}
}
