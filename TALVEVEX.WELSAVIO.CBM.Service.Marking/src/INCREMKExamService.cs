/*
 * Declares fetching a marking exam by its SID, by TR exam SID, or the first one.
 */
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	public interface INCREMKExamService
	{
		NCREMKExam GetMKExamBySID(string mkExamSID);
		NCREMKExam GetMKExamByFirst();
		NCREMKExam GetMKExamByTRExamSID(string trExamSID);
	}
}
