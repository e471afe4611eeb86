/*
 * Wraps one marking testing in the same way as the exam context: the static Selecting slot is a
 * single value shared by every caller in the AppDomain, and ExistsMarkingTesting reports only
 * whether MarkingTesting is non-null.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKTestingContext
    {
        private static NCREMKTestingContext _selecting;

        private NCREMKTesting _markingTesting;

        public NCREMKTestingContext()
        {
        }

        public NCREMKTestingContext(NCREMKTesting markingTesting)
        {
            MarkingTesting = markingTesting;
        }

        public static NCREMKTestingContext Selecting
        {
            get { return _selecting; }
            set { _selecting = value; }
        }

        public NCREMKTesting MarkingTesting
        {
            get { return _markingTesting; }
            set { _markingTesting = value; }
        }

        public bool ExistsMarkingTesting()
        {
            return MarkingTesting != null;
        }
    }
}
