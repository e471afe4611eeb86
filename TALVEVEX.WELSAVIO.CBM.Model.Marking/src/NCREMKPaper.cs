/*
 * Models a marking paper that is linked to a testing paper through TRTestingSID and TRPaperSID and
 * that owns the list of marking units for that paper. The constructors that take SIDs create an
 * empty unit list, which ResetMarkingUnits later refills. The TRPaper object itself is only set
 * afterwards, through its property. As a PaperBase, NCREMKPaper reports its own SID, name and
 * code. NCRETRMKPaperProxy wraps the same paper so that PaperBase callers see the testing paper
 * SID instead. Neither class supports time ranges or items.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Paper;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.TestingRun.Paper;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    /// <summary>
    /// After the parameterless constructor, MKUnits is null, because only this class or a subclass
    /// can reach its protected setter.
    /// </summary>
    public class NCREMKPaper : PaperBase
    {
        private string _sid;
        private string _trTestingSID;
        private string _trPaperSID;
        private string _paperName;
        private string _paperCode;
        private string _paperDataName;
        private NCREMKUnitList _mpUnit_coll;
        private TRPaper _trPaper;
        // Static Methods
        public static string MakeSID()
        {
            // Delegates to SIDObject.NewSID, the same generator that
            // NCREMKCandidateUnitResult.MakeSID uses.
            return SIDObject.NewSID();
        }
        // Constructors
        public NCREMKPaper()
        {
        }
        public NCREMKPaper(string sid,
            string trTestingSID, string trPaperSID)
        {
            this.SID = sid;
            this.TRTestingSID = trTestingSID;
            this.TRPaperSID = trPaperSID;
            // Starts with an empty unit list so that ResetMarkingUnits and callers of MKUnits can
            // use it at once. Name, code and data name stay null.
            this.MKUnits = new NCREMKUnitList();
        }
        public NCREMKPaper(string sid,
            string trTestingSID, string trPaperSID,
            string paperName, string paperCode, string paperDataName)
        {
            this.SID = sid;
            this.TRTestingSID = trTestingSID;
            this.TRPaperSID = trPaperSID;
            this.PaperName = paperName;
            this.PaperCode = paperCode;
            this.PaperDataName = paperDataName;
            // Same as the shorter constructor, plus the descriptive fields, which GetName and
            // GetCode return.
            this.MKUnits = new NCREMKUnitList();
        }
        // Public Properties
        public string SID
        {
            get
            {
                return _sid;
            }
            set
            {
                _sid = value;
            }
        }
        public string TRTestingSID
        {
            get
            {
                return _trTestingSID;
            }
            set
            {
                this._trTestingSID = value;
            }
        }
        public string TRPaperSID
        {
            get
            {
                return _trPaperSID;
            }
            set
            {
                this._trPaperSID = value;
            }
        }
        public string PaperName
        {
            get
            {
                return _paperName;
            }
            set
            {
                this._paperName = value;
            }
        }
        public string PaperCode
        {
            get
            {
                return _paperCode;
            }
            set
            {
                this._paperCode = value;
            }
        }
        public string PaperDataName
        {
            get
            {
                return _paperDataName;
            }
            set
            {
                this._paperDataName = value;
            }
        }
        public NCREMKUnitList MKUnits
        {
            get
            {
                return _mpUnit_coll;
            }
            // The protected setter keeps outside code from swapping the list. Outside code changes
            // the units only through the list itself or through ResetMarkingUnits.
            protected set
            {
                this._mpUnit_coll = value;
            }
        }
        public TRPaper TRPaper
        {
            get
            {
                return _trPaper;
            }
            set
            {
                _trPaper = value;
            }
        }
        // Public Methods
        public bool EqualsSID(string markingPaperSID)
        {
            // Compares through Identifier.EqualSID rather than ==. The single-paper source uses
            // this same test to find a paper by SID.
            return Identifier.EqualSID(this.SID, markingPaperSID);
        }
        public bool EqualsTRPaperSID(string trPaperSID)
        {
            return Identifier.EqualSID(this.TRPaperSID, trPaperSID);
        }
        /// <summary>
        /// Replaces the whole unit set: it clears first, then copies the given units in order. A
        /// null argument leaves the list empty rather than unchanged, and duplicates are added as
        /// given. It needs MKUnits to exist, so after the parameterless constructor it throws
        /// NullReferenceException.
        /// </summary>
        public void ResetMarkingUnits(IEnumerable<NCREMKUnit> markingUnits)
        {
            this.MKUnits.Clear();
            if (markingUnits != null)
            {
                foreach (NCREMKUnit unit in markingUnits)
                {
                    this.MKUnits.Add(unit);
                }
            }
        }
        // Interface Support Methods
        public bool ExistsTRPaperSID()
        {
            // True for any non-null SID, including an empty string.
            return this.TRPaperSID != null;
        }
        public string GetTRPaperSID()
        {
            return this.TRPaperSID;
        }
        public bool ExistsTRPaper()
        {
            return this.TRPaper != null;
        }
        public TRPaper GetTRPaper()
        {
            return this.TRPaper;
        }
        // PaperBase MEMBERS
        public override string GetSID()
        {
            return this.SID;
        }
        public override string GetName()
        {
            return this.PaperName;
        }
        public override string GetCode()
        {
            return this.PaperCode;
        }
        public override DateTimeRange GetEffectiveTimeRange()
        {
            // A marking paper has no effective time range, so any PaperBase caller that reaches
            // this gets NotSupportedException.
            throw new NotSupportedException();
        }
        public override IItemCollection GetItems()
        {
            throw new NotSupportedException();
        }
    }


    /// <summary>
    /// Wraps a marking paper as a PaperBase whose SID is the wrapped paper's TRPaperSID, while name
    /// and code pass through unchanged.
    /// </summary>
    public class NCRETRMKPaperProxy : PaperBase
    {
        /// <summary>
        /// Public and set by the constructor. Every member reads through it, so a null paper makes
        /// each call throw NullReferenceException.
        /// </summary>
        public NCREMKPaper MKPaper;
        public NCRETRMKPaperProxy(NCREMKPaper mkPaper)
        {
            this.MKPaper = mkPaper;
        }

        public override string GetSID()
        {
            // Returns TRPaperSID, not the marking SID. For a paper with SID "M1" and TRPaperSID
            // "T1", this returns "T1".
            return MKPaper.GetTRPaperSID();
        }

        public override string GetName()
        {
            return MKPaper.GetName();
        }

        public override string GetCode()
        {
            return MKPaper.GetCode();
        }

        public override DateTimeRange GetEffectiveTimeRange()
        {
            throw new NotSupportedException();
        }

        public override IItemCollection GetItems()
        {
            throw new NotSupportedException();
        }
    }
}
