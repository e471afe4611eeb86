/*
 * Builds testing objects directly from a SID without any stored lookup. The TR testing SID is used
 * as the testing SID through MakeWithSID, the exam source argument is not used, and listing
 * testings by exam throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking;


namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{
    public class NCRERVMKTestingService : INCREMKTestingService
    {
        public NCRERVMKTestingService()
        {
        }

        public NCREMKTesting GetMKTestingBySID(string mkTestingSID, INCREMKExamSource mkExamSource = null)
        {
            return NCREMKTesting.MakeWithSID(mkTestingSID);
        }

        public List<NCREMKTesting> GetMKTestingsByMKExamSID(string mkExamSID, INCREMKExamSource mkExamSource = null)
        {
            throw new NotSupportedException();
        }

        public NCREMKTesting GetMKTestingByTRTestingSID(string trTestingSID, INCREMKExamSource mkExamSource = null)
        {
            return this.GetMKTestingBySID(trTestingSID, null);
        }
    }
}
