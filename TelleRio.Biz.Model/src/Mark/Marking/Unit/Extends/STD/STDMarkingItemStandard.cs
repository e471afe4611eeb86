/*
 * Concrete marking item standard that keeps its four values in settable properties. The
 * constructor copies them in, and each Get override returns the matching property, so a later
 * change to a property shows through its getter.
 */
using TelleRio.Biz.Model.Mark.Marking.Unit;

namespace TelleRio.Biz.Model.Mark.Marking.Unit.Extends.STD
{
    public class STDMarkingItemStandard : MarkingItemStandardBase
    {
        public string SID { get; set; }
        public string MarkStandardSID { get; set; }
        public string MarkStandardName { get; set; }
        public string SN { get; set; }

        public STDMarkingItemStandard(string sid, string markStandardSID, string markStandardName, string sn)
        {
            this.SID = sid;
            this.MarkStandardSID = markStandardSID;
            this.MarkStandardName = markStandardName;
            this.SN = sn;
        }

        public override string GetSID()
        {
            return this.SID;
        }

        public override string GetMarkStandardSID()
        {
            return this.MarkStandardSID;
        }

        public override string GetMarkStandardName()
        {
            return this.MarkStandardName;
        }

        /// <summary>
        /// A null SN here makes the base ExsitsSN report false, since the base treats null as the
        /// empty SN.
        /// </summary>
        public override string GetSN()
        {
            return this.SN;
        }
    }
}
