/*
 * Implementations of INCREMKUnitSource that answer a unit-by-SID lookup in different ways: always
 * null, a single wrapped unit, a dictionary built from units or papers, or a unit made from the
 * SID itself. Callers can swap one for another to change how units are resolved without changing
 * the lookup call.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NullNCREMKUnitSource : INCREMKUnitSource
    {
        private static NullNCREMKUnitSource _instance;

        public static NullNCREMKUnitSource GetInstance()
        {
            // The instance is created on the first call and reused after that; it holds no state.
            if (_instance == null)
            {
                _instance = new NullNCREMKUnitSource();
            }
            return _instance;
        }

        private NullNCREMKUnitSource()
        {
        }

        public NCREMKUnit GetMKUnitBySID(string mkUnitSID)
        {
            return null;
        }
    }

    public class ObjectNCREMKUnitSource : INCREMKUnitSource
    {
        public NCREMKUnit MKUnit;
            
        public ObjectNCREMKUnitSource(NCREMKUnit mkUnit)
        {
            MKUnit = mkUnit;
        }

        public NCREMKUnit GetMKUnitBySID(string mkUnitSID)
        {
            // Returns the wrapped unit only when its EqualsSID accepts the requested SID; a null
            // unit or any other SID gives null.
            return MKUnit != null && MKUnit.EqualsSID(mkUnitSID) ? MKUnit : null;
        }
    }

    public class ObjectDictionaryNCREMKUnitSource : INCREMKUnitSource
    {
        private Dictionary<string, NCREMKUnit> musid_mu_coll;

        private ObjectDictionaryNCREMKUnitSource()
        {
            // The public constructors chain here, so the dictionary exists before AddMKUnits runs.
            musid_mu_coll = new Dictionary<string, NCREMKUnit>();
        }

        public ObjectDictionaryNCREMKUnitSource(IEnumerable<NCREMKUnit> mkUnits)
            : this()
        {
            AddMKUnits(mkUnits);
        }

        public ObjectDictionaryNCREMKUnitSource(IEnumerable<NCREMKPaper> mkPapers)
            : this()
        {
            foreach (var mkPaper in mkPapers)
            {
                AddMKUnits(mkPaper.MKUnits);
            }
        }

        public NCREMKUnit GetMKUnitBySID(string mkUnitSID)
        {
            // Exact key match with the dictionary's default string comparer; an unknown SID gives
            // null, while a null SID throws ArgumentNullException.
            return musid_mu_coll.ContainsKey(mkUnitSID) ? musid_mu_coll[mkUnitSID] : null;
        }

        public void AddMKUnits(IEnumerable<NCREMKUnit> mkUnits)
        {
            foreach (var mkUnit in mkUnits)
            {
                // Add throws ArgumentException on a repeated unit SID, including one reached
                // through two papers; units added before it stay in the dictionary.
                musid_mu_coll.Add(mkUnit.SID, mkUnit);
            }
        }
    }

    public class NewObjectNCREMKUnitSource : INCREMKUnitSource
    {
        private static NewObjectNCREMKUnitSource _instance;

        public static NewObjectNCREMKUnitSource GetInstance()
        {
            if (_instance == null)
            {
                _instance = new NewObjectNCREMKUnitSource();
            }
            return _instance;
        }

        private NewObjectNCREMKUnitSource()
        {
        }

        public NCREMKUnit GetMKUnitBySID(string mkUnitSID)
        {
            // Nothing is looked up: every call hands the requested SID to NCREMKUnit.MakeWithSID.
            return NCREMKUnit.MakeWithSID(mkUnitSID);
        }
    }
}
