/*
 * Describes a marking exam by SID, name and code, with an optional link to a testing exam through
 * TRExamSID. MakeWithSID builds an exam that carries only an SID. EqualsSID matches exams through
 * Identifier.EqualSID.
 */
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKExam
    {
        private string _sid;
        private string _name;
        private string _code;
        private string _trExamSID;
        // Static Methods
        public static NCREMKExam MakeWithSID(string mkExamSID)
        {
            // Name and code are null. For example, MakeWithSID("E1") gives an exam whose SID is
            // "E1" and whose other fields are all null.
            return new NCREMKExam(mkExamSID, null, null);
        }
        // Constructors
        public NCREMKExam()
        {
        }
        /// <summary>
        /// No constructor sets TRExamSID, so it stays null until assigned through its property.
        /// </summary>
        public NCREMKExam(string sid, string name, string code)
        {
            this.SID = sid;
            this.Name = name;
            this.Code = code;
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
                this._sid = value;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                this._name = value;
            }
        }
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                this._code = value;
            }
        }
        public string TRExamSID
        {
            get
            {
                return _trExamSID;
            }
            set
            {
                _trExamSID = value;
            }
        }
        // Public Members
        public bool EqualsSID(string mkExamSID)
        {
            // Uses Identifier.EqualSID, the same comparison the other marking objects use for
            // their SIDs.
            return Identifier.EqualSID(this.SID, mkExamSID);
        }

        /// <summary>
        /// Plain read of TRExamSID, which is null when no testing exam has been linked.
        /// </summary>
        public string GetTRExamSID()
        {
            return TRExamSID;
        }
    }
}
