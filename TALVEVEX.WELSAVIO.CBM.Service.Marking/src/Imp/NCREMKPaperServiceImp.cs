/*
 * Stores and loads marking papers and the three-level tree beneath each one: units, their items,
 * and each item's standards. Data access goes through DAOs obtained from an injected factory, and
 * paired Make helpers convert between model objects and row entities. The write paths number
 * children by their position in each collection, starting at 1, and link every row to its parent's
 * SID. Multi-table writes and deletes run inside a read-committed TransactionScope and remove
 * children before parents. Reads fetch a paper's units, load all their items and standards in two
 * batched calls, and rebuild the tree in memory.
 */
using System.Linq;
using TelleRio.Biz.DataField;
using TALVEVEX.WELSAVIO.CBM.DAL;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Collections.Generic;
using System.Transactions;
using System.Diagnostics;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// Stateless apart from the DAO factory, so every public method gets its DAOs afresh and shares
    /// nothing with other calls.
    /// </summary>
    public class NCREMKPaperServiceImp : INCREMKPaperService
    {

        #region Dependency Injection

        /// <summary>
        /// The only dependency. Each Get helper below asks it for a DAO on every call, and this
        /// class never caches a DAO.
        /// </summary>
        private INCRECBMMKDAOFactory cbmMKDAOFactory;

        public NCREMKPaperServiceImp(INCRECBMMKDAOFactory cbmMKDAOFactory)
        {
            this.cbmMKDAOFactory = cbmMKDAOFactory;
        }

        #endregion

        #region Utility

        /// <summary>
        /// Whether a new DAO instance comes back on each call is up to the factory.
        /// </summary>
        protected INCRECBMMKPaperDAO GetCBMMKPaperDAO()
        {
            return cbmMKDAOFactory.GetCBMMarkingPaperDAO();
        }

        protected INCRECBMMKUnitDAO GetCBMMKUnitDAO()
        {
            return cbmMKDAOFactory.GetCBMMarkingUnitDAO();
        }

        protected INCRECBMMKItemDAO GetCBMMKItemDAO()
        {
            return cbmMKDAOFactory.GetCBMMarkingItemDAO();
        }

        protected INCRECBMMKItemStandardDAO GetCBMMKItemStandardDAO()
        {
            return cbmMKDAOFactory.GetCBMMarkingItemStandardDAO();
        }

        /// <summary>
        /// The model takes only SID, standard SID, name and SN. The stored sequence column is
        /// dropped, so the order of standards on a loaded item is the order the DAO returns them.
        /// </summary>
        protected NCREMKItemStandard MakeMarkingItemStandardFromEntity(WELSAVIO_CBM_MARKING_ITEM_STANDARD entity_mkItemStandard)
        {
            return new NCREMKItemStandard(entity_mkItemStandard.SID, entity_mkItemStandard.MARK_STANDARD, entity_mkItemStandard.MARK_STANDARD_NAME, entity_mkItemStandard.SN);
        }

        /// <summary>
        /// The parent item SID and the sequence come from the caller, not from the model. For
        /// example, the third standard of an item is written with markingStandardSeq 3.
        /// </summary>
        protected WELSAVIO_CBM_MARKING_ITEM_STANDARD MakeEntityFromMKItemStandard(string markingItemSID, int markingStandardSeq, NCREMKItemStandard markingItemStandard)
        {
            return new WELSAVIO_CBM_MARKING_ITEM_STANDARD(markingItemStandard.SID, markingItemSID, markingItemStandard.MarkStandardSID, markingItemStandard.MarkStandardName, markingStandardSeq, markingItemStandard.SN);
        }

        /// <summary>
        /// Carries the section, partition and item-struct sequence fields, but not the item's own
        /// stored sequence. Loaded items keep the DAO's return order instead.
        /// </summary>
        protected NCREMKItem MakeMKItemFromEntity(WELSAVIO_CBM_MARKING_ITEM entity_markingItem)
        {
            return new NCREMKItem(entity_markingItem.SID,
                                    entity_markingItem.ITEM,
                                        entity_markingItem.ITEM_NAME,
                                            entity_markingItem.SECTION_STRUCT,
                                                entity_markingItem.SECTION_STRUCT_NAME,
                                                    entity_markingItem.SECTION_STRUCT_SEQ,
                                                    
                                                        entity_markingItem.SECTION_STRUCT_PARTITION,
                                                            entity_markingItem.SECTION_STRUCT_PARTITION_NAME,
                                                                entity_markingItem.SECTION_STRUCT_PARTITION_SEQ,
                                                        
                                                            entity_markingItem.ITEM_STRUCT,
                                                                entity_markingItem.ITEM_STRUCT_NAME,
                                                                    entity_markingItem.ITEM_STRUCT_SEQ
                                   );
        }

        /// <summary>
        /// The owning unit SID and markingItemSeq are supplied by the caller. The item's own SID is
        /// copied from the model and never generated here.
        /// </summary>
        protected WELSAVIO_CBM_MARKING_ITEM MakeEntityFromMKItem(string markingUnitSID, int markingItemSeq, NCREMKItem markingItem)
        {
            return new WELSAVIO_CBM_MARKING_ITEM(markingItem.SID,
                                                markingUnitSID,
                                                    markingItemSeq,

                                                        markingItem.ItemSID,
                                                            markingItem.ItemName,

                                                        markingItem.SectionStructSID,
                                                            markingItem.SectionStructName,
                                                                markingItem.SectionStructSeq,

                                                        markingItem.SectionStructPartitionSID,
                                                            markingItem.SectionStructPartitionName,
                                                                markingItem.SectionStructPartitionSeq,

                                                        markingItem.ItemStructSID,
                                                            markingItem.ItemStructName,
                                                                markingItem.ItemStructSeq
                                            );
        }

        /// <summary>
        /// MK_TESTING and PAPER map to TRTestingSID and TRPaperSID, mirroring
        /// MakeEntityFromMKPaper. No units are attached here.
        /// </summary>
        protected NCREMKPaper MakeMKPaperFromEntity(WELSAVIO_CBM_MARKING_PAPER entity_markingPaper)
        {
            return new NCREMKPaper(entity_markingPaper.SID, entity_markingPaper.MK_TESTING, entity_markingPaper.PAPER, entity_markingPaper.PAPER_NAME, entity_markingPaper.PAPER_CODE, entity_markingPaper.PAPER_DATA_NAME);
        }

        /// <summary>
        /// Mark mode is stored as an integer and turned back into a model value by
        /// NCREMKMarkMode.ConvertFromInteger. The unit's items are filled in later by
        /// LoadMKUnitsByTRPaperSID.
        /// </summary>
        protected NCREMKUnit MakeMKUnitFromEntity(WELSAVIO_CBM_MARKING_UNIT entity_markingUnit)
        {
            return new NCREMKUnit(entity_markingUnit.SID, entity_markingUnit.NAME,
                            NCREMKMarkMode.ConvertFromInteger(entity_markingUnit.MARK_MODE),
                               entity_markingUnit.SN, entity_markingUnit.INTF_CODE, entity_markingUnit.INTF_PARAMS, entity_markingUnit.ZGT_PARAMS);
        }

        protected WELSAVIO_CBM_MARKING_PAPER MakeEntityFromMKPaper(NCREMKPaper markingPaper)
        {
            return new WELSAVIO_CBM_MARKING_PAPER(markingPaper.SID,
                                                    markingPaper.TRTestingSID,
                                                        markingPaper.TRPaperSID,
                                                            markingPaper.PaperName,
                                                                markingPaper.PaperCode,
                                                                    markingPaper.PaperDataName);
        }

        /// <summary>
        /// Counterpart of MakeMKUnitFromEntity: the mark mode goes through ConvertToInteger, while
        /// the paper SID and the 1-based unit sequence are passed in by the caller.
        /// </summary>
        protected WELSAVIO_CBM_MARKING_UNIT MakeEntityFromMKUnit(string markingPaperSID, int markingUnitSeq, NCREMKUnit markingUnit)
        {
            return new WELSAVIO_CBM_MARKING_UNIT(markingUnit.SID,
                                                markingPaperSID,
                                                    markingUnit.Name,
                                                        markingUnitSeq,
                                                            NCREMKMarkMode.ConvertToInteger(markingUnit.MarkMode),
                                                                markingUnit.SN,
                                                                    markingUnit.IntfCode,
                                                                        markingUnit.IntfParamsContent,
                                                                            markingUnit.ZGTParams);
        }


        /// <summary>
        /// Returns null when the DAO finds no paper for the testing/paper pair, and otherwise maps
        /// the single entity.
        /// </summary>
        protected NCREMKPaper LoadMKPaperByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            INCRECBMMKPaperDAO mkPaperDAO = GetCBMMKPaperDAO();
            WELSAVIO_CBM_MARKING_PAPER entity_mkPaper = mkPaperDAO.LoadMarkingPaperByPaper(trTestingSID, trPaperSID);
            if (null == entity_mkPaper)
            {
                return null;
            }

            return MakeMKPaperFromEntity(entity_mkPaper);
        }

        /// <summary>
        /// Builds the full unit tree with three queries in total, one each for units, items and
        /// standards, instead of one query per unit or item.
        /// </summary>
        protected NCREMKUnitList LoadMKUnitsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            INCRECBMMKUnitDAO mkUnitDAO = GetCBMMKUnitDAO();
            INCRECBMMKItemDAO mkItemDAO = GetCBMMKItemDAO();
            INCRECBMMKItemStandardDAO mkItemStandardDAO = GetCBMMKItemStandardDAO();

            NCREMKUnitList mkUnits = new NCREMKUnitList();

            List<WELSAVIO_CBM_MARKING_UNIT> entity_mkUnits = mkUnitDAO.LoadMarkingUnitsByPaper(trTestingSID, trPaperSID);
            // When a paper has no units, this returns null rather than an empty NCREMKUnitList, so
            // every caller must handle null.
            if (0 == entity_mkUnits.Count)
            {
                return null;
            }

            // Items come back grouped by unit SID for all the paper's units in one call.
            Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM>> entity_mkItems_dict = mkItemDAO.LoadMarkingItemsByUnits(WELSAVIO_CBM_MARKING_UNIT.GetMarkingUnitSIDs(entity_mkUnits));
            // Standards are keyed twice, first by unit SID and then by item SID, so a lookup needs
            // both keys.
            Dictionary<string, Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM_STANDARD>>> entity_mkItemStandards_dict_dict = mkItemStandardDAO.LoadMarkingItemStandardsByUnits(WELSAVIO_CBM_MARKING_UNIT.GetMarkingUnitSIDs(entity_mkUnits));

            foreach (WELSAVIO_CBM_MARKING_UNIT entity_mkUnit in entity_mkUnits)
            {
                NCREMKUnit mkUnit = MakeMKUnitFromEntity(entity_mkUnit);
                // A unit with no entry in the items dictionary is still added, with an empty
                // MKItems.
                if (entity_mkItems_dict.ContainsKey(mkUnit.SID))
                {
                    foreach (WELSAVIO_CBM_MARKING_ITEM entity_mkItem in entity_mkItems_dict[mkUnit.SID])
                    {
                        NCREMKItem mkItem = MakeMKItemFromEntity(entity_mkItem);
                        mkUnit.MKItems.Add(mkItem);

                        // An item without an entry in the standards dictionary is kept with no standards.
                        List<WELSAVIO_CBM_MARKING_ITEM_STANDARD> entity_mkItemStandards = null;
                        Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM_STANDARD>> unitStandards;
                        // Example: if unit U1 has an entry in the outer dictionary but item I2 is
                        // missing from it, the inner TryGetValue fails and I2 gets an empty
                        // standards list instead of throwing.
                        if (!entity_mkItemStandards_dict_dict.TryGetValue(mkUnit.SID, out unitStandards)
                            || !unitStandards.TryGetValue(entity_mkItem.SID, out entity_mkItemStandards))
                        {
                            entity_mkItemStandards = new List<WELSAVIO_CBM_MARKING_ITEM_STANDARD>();
                        }
                        foreach (WELSAVIO_CBM_MARKING_ITEM_STANDARD entity_mkItemStandard in entity_mkItemStandards)
                        {
                            mkItem.MarkingItemStandards.Add(MakeMarkingItemStandardFromEntity(entity_mkItemStandard));
                        }
                    }
                }

                // Units are appended in the order the DAO returned them.
                mkUnits.Add(mkUnit);
            }

            return mkUnits;

        }

        #endregion

        #region Implements of INCREMKPaperService

        /// <summary>
        /// Upsert of the paper row only: it tries an update by SID and inserts only when that
        /// update reports no affected row. It runs outside any TransactionScope and does not touch
        /// units.
        /// </summary>
        public void SaveMKPaper(NCREMKPaper mkPaper)
        {
            Debug.Assert(null != mkPaper);
            INCRECBMMKPaperDAO mkPaperDAO = GetCBMMKPaperDAO();
            WELSAVIO_CBM_MARKING_PAPER entity_markingPaper = MakeEntityFromMKPaper(mkPaper);
            // A result below 1 means no existing row had this SID.
            if (mkPaperDAO.UpdateMarkingPaperBySID(entity_markingPaper) < 1)
            {
                mkPaperDAO.InsertMarkingPaper(entity_markingPaper);
            }
        }

        /// <summary>
        /// Inserts only and never deletes first, so rows already stored for the paper stay in
        /// place. SaveMKPaperUnits is the replacing variant.
        /// </summary>
        public void AddMKPaperUnits(NCREMKPaper mkPaper, INCREMKUnitCollection mkUnits)
        {
            Debug.Assert(null != mkPaper);

            INCRECBMMKUnitDAO mkUnitDAO = GetCBMMKUnitDAO();
            INCRECBMMKItemDAO mkItemDAO = GetCBMMKItemDAO();
            INCRECBMMKItemStandardDAO mkItemStandardDAO = GetCBMMKItemStandardDAO();

            // Every unit, item and standard insert commits together. If any insert throws,
            // Complete is never reached and disposing the scope rolls the whole batch back.
            using (TransactionScope scope = TransactionScopeFactory.MakeReadCommitted())
            {
                // Counters restart for each parent. For example, two units holding 3 and 2 items
                // get unit sequences 1 and 2, and item sequences 1,2,3 and then 1,2.
                int unitSeq = 0;
                foreach (NCREMKUnit mkUnit in mkUnits)
                {
                    unitSeq++;
                    mkUnitDAO.InsertMarkingUnit(MakeEntityFromMKUnit(mkPaper.SID, unitSeq, mkUnit));
                    int itemSeq = 0;
                    foreach (NCREMKItem mkItem in mkUnit.MKItems)
                    {
                        itemSeq++;
                        // Items are linked through mkUnit.SID, so each unit model must already
                        // carry its SID, because this method assigns none.
                        mkItemDAO.InsertMarkingItem(MakeEntityFromMKItem(mkUnit.SID, itemSeq, mkItem));

                        int itemStandardSeq = 0;
                        foreach (NCREMKItemStandard mkItemStandard in mkItem.MarkingItemStandards)
                        {
                            itemStandardSeq++;
                            mkItemStandardDAO.InsertMarkingItemStandard(MakeEntityFromMKItemStandard(mkItem.SID, itemStandardSeq, mkItemStandard));
                        }

                    }

                }

                scope.Complete();
            }

        }

        /// <summary>
        /// Removes the unit trees for a testing/paper pair but leaves the paper row itself.
        /// </summary>
        public void DeleteMKPaperUnitsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            INCRECBMMKUnitDAO mkUnitDAO = GetCBMMKUnitDAO();
            INCRECBMMKItemDAO mkItemDAO = GetCBMMKItemDAO();
            INCRECBMMKItemStandardDAO mkItemStandardDAO = GetCBMMKItemStandardDAO();

            using (TransactionScope scope = TransactionScopeFactory.MakeReadCommitted())
            {
                // Standards go first, then items, then units, so at no step does a remaining child
                // row refer to a parent that has already been deleted.
                mkItemStandardDAO.DeleteMarkingItemStandardsByTRPaperSID(trTestingSID, trPaperSID);
                mkItemDAO.DeleteMarkingItemsByTRPaperSID(trTestingSID, trPaperSID);
                mkUnitDAO.DeleteMarkingUnitByTRPaperSID(trTestingSID, trPaperSID);

                scope.Complete();
            }

        }

        /// <summary>
        /// Same child-first delete order as above, but selected by the marking paper's own SID.
        /// </summary>
        public void DeleteMKPaperUnitsByMKPaperSID(string mkPaperSID)
        {
            INCRECBMMKUnitDAO mkUnitDAO = GetCBMMKUnitDAO();
            INCRECBMMKItemDAO mkItemDAO = GetCBMMKItemDAO();
            INCRECBMMKItemStandardDAO mkItemStandardDAO = GetCBMMKItemStandardDAO();

            using (TransactionScope scope = TransactionScopeFactory.MakeReadCommitted())
            {
                mkItemStandardDAO.DeleteMarkingItemStandardsByMKPaperSID(mkPaperSID);
                mkItemDAO.DeleteMarkingItemsByMKPaperSID(mkPaperSID);
                mkUnitDAO.DeleteMarkingUnitByMKPaperSID(mkPaperSID);

                scope.Complete();
            }
        }

        /// <summary>
        /// Deletes only the paper row. Its units, items and standards are not removed by this call.
        /// </summary>
        public void DeleteMKPaperBySID(string mkPaperSID)
        {
            INCRECBMMKPaperDAO mkPaperDAO = GetCBMMKPaperDAO();

            using (TransactionScope scope = TransactionScopeFactory.MakeReadCommitted())
            {
                mkPaperDAO.DeleteMarkingPaperBySID(mkPaperSID);
                scope.Complete();
            }
        }


        /// <summary>
        /// Replaces a paper's whole unit tree inside one transaction. The old rows and the new ones
        /// either both change or neither does, and an empty collection leaves the paper with no
        /// units.
        /// </summary>
        public void SaveMKPaperUnits(string mkPaperSID, INCREMKUnitCollection mkUnits)
        {
            Debug.Assert(null != mkPaperSID);

            INCRECBMMKUnitDAO mkUnitDAO = GetCBMMKUnitDAO();
            INCRECBMMKItemDAO mkItemDAO = GetCBMMKItemDAO();
            INCRECBMMKItemStandardDAO mkItemStandardDAO = GetCBMMKItemStandardDAO();

            using (TransactionScope scope = TransactionScopeFactory.MakeReadCommitted())
            {
                //delete context firstly
                mkItemStandardDAO.DeleteMarkingItemStandardsByMKPaperSID(mkPaperSID);
                mkItemDAO.DeleteMarkingItemsByMKPaperSID(mkPaperSID);
                mkUnitDAO.DeleteMarkingUnitByMKPaperSID(mkPaperSID);

                //insert context secondly
                int unitSeq = 0;
                // Numbering and parent linking match AddMKPaperUnits. Because SIDs come from the
                // models, re-saving a loaded tree writes back the same SIDs that were just
                // deleted.
                foreach (NCREMKUnit mkUnit in mkUnits)
                {
                    unitSeq++;
                    mkUnitDAO.InsertMarkingUnit(MakeEntityFromMKUnit(mkPaperSID, unitSeq, mkUnit));
                    int itemSeq = 0;
                    foreach (NCREMKItem mkItem in mkUnit.MKItems)
                    {
                        itemSeq++;
                        mkItemDAO.InsertMarkingItem(MakeEntityFromMKItem(mkUnit.SID, itemSeq, mkItem));

                        int itemStandardSeq = 0;
                        foreach (NCREMKItemStandard mkItemStandard in mkItem.MarkingItemStandards)
                        {
                            itemStandardSeq++;
                            mkItemStandardDAO.InsertMarkingItemStandard(MakeEntityFromMKItemStandard(mkItem.SID, itemStandardSeq, mkItemStandard));
                        }

                    }

                }

                scope.Complete();
            }
        }

        /// <summary>
        /// Converts through the entity class's static helper rather than MakeMKPaperFromEntity, and
        /// passes the DAO result to it without the null check that LoadMKPaperByTRPaperSID makes.
        /// </summary>
        public NCREMKPaper GetFirstMKPaperByTRPaperSID(string trPaperSID)
        {
            INCRECBMMKPaperDAO mkPaperDAO = GetCBMMKPaperDAO();
            WELSAVIO_CBM_MARKING_PAPER entity_mkPaper = mkPaperDAO.LoadFirstMKPaperByTRPaperSID(trPaperSID);
            return WELSAVIO_CBM_MARKING_PAPER.MakeMarkingPaperFromEntity(entity_mkPaper);
        }

        /// <summary>
        /// Returns the paper alone, without units, or null when no paper exists.
        /// </summary>
        public NCREMKPaper GetMKPaperByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            return LoadMKPaperByTRPaperSID(trTestingSID, trPaperSID);
        }

        /// <summary>
        /// Converts the whole list through the entity class's static helper.
        /// </summary>
        public List<NCREMKPaper> GetMKPapersByTRTesting(string trTestingSID)
        {
            INCRECBMMKPaperDAO mkPaperDAO = GetCBMMKPaperDAO();
            List<WELSAVIO_CBM_MARKING_PAPER> entity_mkPapers = mkPaperDAO.LoadMarkingPapersByTesting(trTestingSID);
            return WELSAVIO_CBM_MARKING_PAPER.MakeMarkingPapersFromEntities(entity_mkPapers);
        }

        /// <summary>
        /// Returns null at once when there is no paper, which skips the unit queries. Units are
        /// looked up by the same testing/paper keys, not by the paper's SID.
        /// </summary>
        public NCREMKPaper GetMKPaperWithUnitsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            NCREMKPaper mkPaper = LoadMKPaperByTRPaperSID(trTestingSID, trPaperSID);
            if (null == mkPaper)
            {
                return null;
            }

            // Null when the paper has no units, because LoadMKUnitsByTRPaperSID returns null for
            // an empty result.
            INCREMKUnitCollection mkUnits = LoadMKUnitsByTRPaperSID(trTestingSID, trPaperSID);
            mkPaper.ResetMarkingUnits(mkUnits);
            return mkPaper;
        }

        /// <summary>
        /// Like the loader it wraps, this returns null rather than an empty collection when the
        /// paper has no units.
        /// </summary>
        public INCREMKUnitCollection GetMKUnitsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            return LoadMKUnitsByTRPaperSID(trTestingSID, trPaperSID);
        }

        #endregion

    }
}
