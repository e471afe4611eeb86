/*
 * Resolves an exam from its SID alone: both lookups build an NCREMKExam through MakeWithSID, using
 * the TR exam SID as the exam SID, and the first-exam lookup throws NotSupportedException.
 */
using System;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking;

namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{
    public class NCRERVMKExamService : INCREMKExamService
    {
        public NCRERVMKExamService()
        {
        }

        public NCREMKExam GetMKExamBySID(string mkExamSID)
        {
            return NCREMKExam.MakeWithSID(mkExamSID);
        }

        public NCREMKExam GetMKExamByFirst()
        {
            throw new NotSupportedException();
        }

        public NCREMKExam GetMKExamByTRExamSID(string trExamSID)
        {
            return this.GetMKExamBySID(trExamSID);
        }
    }
}
