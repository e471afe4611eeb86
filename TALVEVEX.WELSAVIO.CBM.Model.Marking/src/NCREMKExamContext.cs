/*
 * Holds the marking exam currently in use, with a static Selecting slot that every caller in the
 * AppDomain reads and replaces; ExistsMarkingExam only checks that an exam has been set.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKExamContext
    {
        private static NCREMKExamContext _selecting;

        private NCREMKExam _markingExam;

        public NCREMKExamContext()
        {
        }

        public NCREMKExamContext(NCREMKExam markingExam)
        {
            MarkingExam = markingExam;
        }

        public static NCREMKExamContext Selecting
        { 
            get { return _selecting; }
            set { _selecting = value; }
        }

        public NCREMKExam MarkingExam
        {
            get { return _markingExam; }
            set { _markingExam = value; }
        }

        public bool ExistsMarkingExam()
        {
            return MarkingExam != null;
        }
    }
}
