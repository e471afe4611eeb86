/*
 * Concrete marking paper that keeps its marking units in a list created empty at construction and
 * exposes them to base-class callers by copying them into a new MarkingUnitList on each call.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Mark.Marking.Unit.Extends.STD
{
    public class STDMarkingPaper : MarkingPaperBase
    {
        private List<STDMarkingUnit> markingUnits;

        public STDMarkingPaper() : base()
        {
            this.MarkingUnits = new List<STDMarkingUnit>();
        }

        public List<STDMarkingUnit> MarkingUnits
        {
            get
            {
                return this.markingUnits;
            }
            protected set
            {
                this.markingUnits = value;
            }
        }

        /// <summary>
        /// The returned collection is separate from MarkingUnits, so changing it does not alter
        /// this paper's units.
        /// </summary>
        public override IMarkingUnitCollection GetMarkingUnits()
        {
            MarkingUnitList markingUnits = new MarkingUnitList();
            foreach (STDMarkingUnit item in this.MarkingUnits)
            {
                markingUnits.AddMarkingUnit(item);
            }
            return markingUnits;
        }
    }
}
