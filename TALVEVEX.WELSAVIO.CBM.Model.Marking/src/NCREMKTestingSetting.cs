/*
 * Holds the two passwords tied to a marking test, and both stay null until they are assigned,
 * since the constructor sets nothing.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKTestingSetting
    {
        public NCREMKTestingSetting()
        {
        }

        public string PaperPackagePassword
        {
            get;
            set;
        }

        public string TRRecycleDataPassword
        {
            get;
            set;
        }
    }
}
