/*
 * A marking assessment with SID, name, code and a manual existence flag, plus a TR assessment SID
 * and its owning testing. The flag is held as a bool but read and written as 0 or 1 through the
 * int accessors.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKAssessment
    {
        private string _sid;

        private string _name;

        private string _code;

        private bool _manualExistState;

        // {toDB} no toDB
        private string _trAssessmentSID;

        // {toDB} no toDB
        private NCREMKTesting _markingTesting;

        public static NCREMKAssessment MakeWithSID(string mkAssessmentSID)
        {
            // Builds an assessment holding only the SID; Name and Code stay null and
            // ManualExistState stays false.
            return new NCREMKAssessment(mkAssessmentSID, null, null);
        }

        public NCREMKAssessment()
        {
        }

        public NCREMKAssessment(string sid, string name, string code)
        {
            SID = sid;
            Name = name;
            Code = code;
        }

        public string SID
        {
            get { return _sid; }
            set { _sid = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public bool ManualExistState
        {
            get { return _manualExistState; }
            set { _manualExistState = value; }
        }

        // {toDB} no toDB
        public string TRAssessmentSID
        {
            get { return _trAssessmentSID; }
            set { _trAssessmentSID = value; }
        }

        // {toDB} no toDB
        public NCREMKTesting MarkingTesting
        {
            get { return _markingTesting; }
            set { _markingTesting = value; }
        }

        public bool EqualsSID(string markingAssessmentSID)
        {
            // The comparison is done by Identifier.EqualSID rather than string.Equals.
            return Identifier.EqualSID(SID, markingAssessmentSID);
        }

        public string GetMarkingTestingSID()
        {
            // Returns null when no testing is attached, so callers need not check MarkingTesting
            // first.
            return MarkingTesting != null ? MarkingTesting.SID : null;
        }

        // {toDB}
        public int GetManualExistStateIntValue()
        {
            // Convert.ToInt32 maps true to 1 and false to 0.
            return Convert.ToInt32(ManualExistState);
        }

        // {toDB}
        public void SetManualExistStateIntValue(int manualExistStateIntValue)
        {
            // Convert.ToBoolean treats any nonzero value as true, so storing 2 reads back as true
            // and is written out again as 1; only 0 gives false.
            ManualExistState = Convert.ToBoolean(manualExistStateIntValue);
        }

        // {toDB} no toDB
        public string GetTRAssessmentSID()
        {
            return TRAssessmentSID;
        }
    }
}
