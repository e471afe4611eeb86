/*
 * Maps marking paper, unit, item and item-standard entities to and from their model objects, and
 * moves them through DAOs taken from one injected factory. Writes go paper first: SaveMKPaper
 * upserts the paper row, then AddMKPaperUnits inserts the unit tree under that paper's SID,
 * numbering each level from 1 in collection order. Deletes run the other way, with standards
 * before items before units, and DeleteMKPaperBySID removes the paper row separately. Reads load
 * items and standards for all units of a paper in two batch calls, then rebuild the tree in
 * memory.
 */
using System;
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBM.Service.Marking;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using System.Diagnostics;
using System.Transactions;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.Review.BLL;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.Model;

namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{
    public class NCRERVMKPaperService : INCREMKPaperService
    {

        /// <summary>
        /// The only source of DAOs. Each Get...DAO helper asks this factory again on every call, so
        /// the class keeps no DAO state of its own.
        /// </summary>
        private INCRECBMMKDAOFactory cbmMKDAOFactory;

        public NCRERVMKPaperService(INCRECBMMKDAOFactory cbmMKDAOFactory)
        {
            this.cbmMKDAOFactory = cbmMKDAOFactory;
        }

        /// <summary>
        /// The public methods fetch the DAOs they need before any transaction scope is opened.
        /// </summary>
        protected INCRECBMMKPaperDAO GetCBMMKPaperDAO()
        {
            return this.cbmMKDAOFactory.GetCBMMarkingPaperDAO();
        }

        protected INCRECBMMKUnitDAO GetCBMMKUnitDAO()
        {
            return this.cbmMKDAOFactory.GetCBMMarkingUnitDAO();
        }

        protected INCRECBMMKItemDAO GetCBMMKItemDAO()
        {
            return this.cbmMKDAOFactory.GetCBMMarkingItemDAO();
        }

        protected INCRECBMMKItemStandardDAO GetCBMMKItemStandardDAO()
        {
            return this.cbmMKDAOFactory.GetCBMMarkingItemStandardDAO();
        }

        /// <summary>
        /// Keeps the SID, standard SID, name and SN. The entity's sequence is not carried over, so
        /// order after a reload follows the order in which the DAO returns rows.
        /// </summary>
        protected NCREMKItemStandard MakeMarkingItemStandardFromEntity(WELSAVIO_CBM_MARKING_ITEM_STANDARD entity_mkItemStandard)
        {
            return new NCREMKItemStandard(entity_mkItemStandard.SID, entity_mkItemStandard.MARK_STANDARD, entity_mkItemStandard.MARK_STANDARD_NAME, entity_mkItemStandard.SN);
        }

        /// <summary>
        /// The caller supplies the owning item SID and a 1-based position. AddMKPaperUnits passes
        /// 1, 2, 3… in the order of the item's MarkingItemStandards.
        /// </summary>
        protected WELSAVIO_CBM_MARKING_ITEM_STANDARD MakeEntityFromMKItemStandard(string markingItemSID, int markingStandardSeq, NCREMKItemStandard markingItemStandard)
        {
            return new WELSAVIO_CBM_MARKING_ITEM_STANDARD(
                markingItemStandard.SID
                , markingItemSID
                , markingItemStandard.MarkStandardSID
                , markingItemStandard.MarkStandardName
                , markingStandardSeq
                , markingItemStandard.SN);
        }

        /// <summary>
        /// Copies the item, section-struct, partition and item-struct fields. The owning unit and
        /// the item sequence stay in the entity, because the unit's MKItems list carries that
        /// relation in the model.
        /// </summary>
        protected NCREMKItem MakeMKItemFromEntity(WELSAVIO_CBM_MARKING_ITEM entity_markingItem)
        {
            return new NCREMKItem(entity_markingItem.SID, entity_markingItem.ITEM, entity_markingItem.ITEM_NAME, entity_markingItem.SECTION_STRUCT, entity_markingItem.SECTION_STRUCT_NAME, entity_markingItem.SECTION_STRUCT_SEQ, entity_markingItem.SECTION_STRUCT_PARTITION, entity_markingItem.SECTION_STRUCT_PARTITION_NAME, entity_markingItem.SECTION_STRUCT_PARTITION_SEQ, entity_markingItem.ITEM_STRUCT, entity_markingItem.ITEM_STRUCT_NAME, entity_markingItem.ITEM_STRUCT_SEQ);
        }

        /// <summary>
        /// Argument order must match the entity constructor: own SID, owning unit SID, sequence,
        /// then the item, section-struct, partition and item-struct SID/name/seq groups.
        /// </summary>
        protected WELSAVIO_CBM_MARKING_ITEM MakeEntityFromMKItem(string markingUnitSID, int markingItemSeq, NCREMKItem markingItem)
        {
            return new WELSAVIO_CBM_MARKING_ITEM(
                  markingItem.SID
                , markingUnitSID
                , markingItemSeq
                , markingItem.ItemSID
                , markingItem.ItemName
                , markingItem.SectionStructSID
                , markingItem.SectionStructName
                , markingItem.SectionStructSeq
                , markingItem.SectionStructPartitionSID
                , markingItem.SectionStructPartitionName
                , markingItem.SectionStructPartitionSeq
                , markingItem.ItemStructSID
                , markingItem.ItemStructName
                , markingItem.ItemStructSeq);

        }

        /// <summary>
        /// MK_TESTING goes into the model's slot after SID, which MakeEntityFromMKPaper reads back
        /// as TRTestingSID, so the two mappings round-trip.
        /// </summary>
        protected NCREMKPaper MakeMKPaperFromEntity(WELSAVIO_CBM_MARKING_PAPER entity_markingPaper)
        {
            return new NCREMKPaper(entity_markingPaper.SID, entity_markingPaper.MK_TESTING, entity_markingPaper.PAPER, entity_markingPaper.PAPER_NAME, entity_markingPaper.PAPER_CODE, entity_markingPaper.PAPER_DATA_NAME);
        }

        /// <summary>
        /// Mark mode is stored as an integer and converted through NCREMKMarkMode.
        /// MakeEntityFromMKUnit uses ConvertToInteger, so the two conversions must stay paired.
        /// </summary>
        protected NCREMKUnit MakeMKUnitFromEntity(WELSAVIO_CBM_MARKING_UNIT entity_markingUnit)
        {
            return new NCREMKUnit(entity_markingUnit.SID, entity_markingUnit.NAME, NCREMKMarkMode.ConvertFromInteger(entity_markingUnit.MARK_MODE), entity_markingUnit.SN, entity_markingUnit.INTF_CODE, entity_markingUnit.INTF_PARAMS, entity_markingUnit.ZGT_PARAMS);
        }

        protected WELSAVIO_CBM_MARKING_PAPER MakeEntityFromMKPaper(NCREMKPaper markingPaper)
        {
            return new WELSAVIO_CBM_MARKING_PAPER(markingPaper.SID, markingPaper.TRTestingSID, markingPaper.TRPaperSID, markingPaper.PaperName, markingPaper.PaperCode, markingPaper.PaperDataName);
        }

        protected WELSAVIO_CBM_MARKING_UNIT MakeEntityFromMKUnit(string markingPaperSID, int markingUnitSeq, NCREMKUnit markingUnit)
        {
            return new WELSAVIO_CBM_MARKING_UNIT(markingUnit.SID, markingPaperSID, markingUnit.Name, markingUnitSeq, NCREMKMarkMode.ConvertToInteger(markingUnit.MarkMode), markingUnit.SN, markingUnit.IntfCode, markingUnit.IntfParamsContent, markingUnit.ZGTParams);
        }

        /// <summary>
        /// Returns null when no paper row has this SID. GetMKPaperWithUnitsByTRPaperSID relies on
        /// that to stop before loading units.
        /// </summary>
        protected NCREMKPaper LoadMKPaperByMKPaperSID(string mkPaperSID)
        {
            INCRECBMMKPaperDAO mkPaperDAO = this.GetCBMMKPaperDAO();
            WELSAVIO_CBM_MARKING_PAPER entity_markingPaper = mkPaperDAO.LoadMarkingPaperBySID(mkPaperSID);
            if (entity_markingPaper == null)
            {
                return null;
            }
            else
            {
                return this.MakeMKPaperFromEntity(entity_markingPaper);
            }
        }

        /// <summary>
        /// Builds the whole unit tree with three DAO calls rather than one per unit: the units of
        /// the paper, then items grouped by unit SID, then standards grouped by unit SID and item
        /// SID.
        /// </summary>
        protected NCREMKUnitList LoadMKUnitsByMKPaperSID(string mkPaperSID)
        {
            INCRECBMMKUnitDAO mkUnitDAO = this.GetCBMMKUnitDAO();
            INCRECBMMKItemDAO mkItemDAO = this.GetCBMMKItemDAO();
            INCRECBMMKItemStandardDAO mkItemStandardDAO = this.GetCBMMKItemStandardDAO();
            NCREMKUnitList markingUnitList = new NCREMKUnitList();

            List<WELSAVIO_CBM_MARKING_UNIT> entity_markingUnitList = mkUnitDAO.LoadMarkingUnitsByMarkingPaper(mkPaperSID);
            // No units yields null rather than an empty list. GetMKUnitsByTRPaperSID then returns
            // null, and GetMKPaperWithUnitsByTRPaperSID passes null to ResetMarkingUnits.
            if (entity_markingUnitList.Count == 0)
            {
                return null;
            }

            // The unit SID list is built once for each batch load, and both loads use the same
            // unit rows.
            Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM>> mkItemDict = mkItemDAO.LoadMarkingItemsByUnits(WELSAVIO_CBM_MARKING_UNIT.GetMarkingUnitSIDs(entity_markingUnitList));
            Dictionary<string, Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM_STANDARD>>> mkItemStandardDict = mkItemStandardDAO.LoadMarkingItemStandardsByUnits(WELSAVIO_CBM_MARKING_UNIT.GetMarkingUnitSIDs(entity_markingUnitList));
            foreach (WELSAVIO_CBM_MARKING_UNIT entity_markingUnit in entity_markingUnitList)
            {
                NCREMKUnit markingUnit = MakeMKUnitFromEntity(entity_markingUnit);
                // A unit that has no entry in the item map is still added, with an empty MKItems
                // list.
                if (mkItemDict.ContainsKey(markingUnit.SID))
                {
                    foreach (WELSAVIO_CBM_MARKING_ITEM entity_markingItem in mkItemDict[markingUnit.SID])
                    {
                        NCREMKItem markingItem = MakeMKItemFromEntity(entity_markingItem);
                        markingUnit.MKItems.Add(markingItem);
                        // An item without an entry in the standards map is kept with no standards.
                        List<WELSAVIO_CBM_MARKING_ITEM_STANDARD> entity_itemStandartList = null;
                        Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM_STANDARD>> unitStandardDict;
                        if (!mkItemStandardDict.TryGetValue(markingUnit.SID, out unitStandardDict)
                            || !unitStandardDict.TryGetValue(entity_markingItem.SID, out entity_itemStandartList))
                        {
                            entity_itemStandartList = new List<WELSAVIO_CBM_MARKING_ITEM_STANDARD>();
                        }
                        foreach (WELSAVIO_CBM_MARKING_ITEM_STANDARD entity_markingItemStandard in entity_itemStandartList)
                        {
                            markingItem.MarkingItemStandards.Add(MakeMarkingItemStandardFromEntity(entity_markingItemStandard));
                        }
                    }
                }
                // Units keep the order returned by LoadMarkingUnitsByMarkingPaper.
                markingUnitList.Add(markingUnit);
            }
            return markingUnitList;
        }

        #region [--INCREMKPaperService 成员--]

        /// <summary>
        /// Upsert: it updates by SID first and inserts only when no row changed. For example, a new
        /// paper makes UpdateMarkingPaperBySID return 0 and falls through to InsertMarkingPaper.
        /// Debug.Assert runs only in debug builds, and this method opens no transaction scope of
        /// its own.
        /// </summary>
        public void SaveMKPaper(NCREMKPaper mkPaper)
        {
            Debug.Assert(mkPaper != null);
            INCRECBMMKPaperDAO mkPaperDAO = this.GetCBMMKPaperDAO();
            WELSAVIO_CBM_MARKING_PAPER entity_markingPaper = MakeEntityFromMKPaper(mkPaper);
            int updateRows = mkPaperDAO.UpdateMarkingPaperBySID(entity_markingPaper);
            if (updateRows < 1)
            {
                mkPaperDAO.InsertMarkingPaper(entity_markingPaper);
            }
        }

        /// <summary>
        /// Only inserts and does not clear units already stored for the paper. Units, items and
        /// standards must already carry their SIDs, because none are generated here.
        /// </summary>
        public void AddMKPaperUnits(NCREMKPaper mkPaper, INCREMKUnitCollection mkUnits)
        {
            Debug.Assert(mkPaper != null);

            INCRECBMMKUnitDAO mkUnitDAO = this.GetCBMMKUnitDAO();
            INCRECBMMKItemDAO mkItemDAO = this.GetCBMMKItemDAO();
            INCRECBMMKItemStandardDAO mkItemStandardDAO = this.GetCBMMKItemStandardDAO();

            //--使用事务
            using (TransactionScope trans = TransactionScopeFactory.MakeReadCommitted())
            {
                // Sequences restart for each parent. Two units with three and two items get unit
                // seqs 1 and 2, and item seqs 1, 2, 3, then 1, 2.
                int markingUnitSeq = 0;
                foreach (NCREMKUnit markingUnit in mkUnits)
                {
                    markingUnitSeq++;
                    // Each unit is written before its items and each item before its standards, so
                    // a parent's row always precedes its children's rows.
                    mkUnitDAO.InsertMarkingUnit(this.MakeEntityFromMKUnit(mkPaper.SID, markingUnitSeq, markingUnit));

                    int markingItemSeq = 0;
                    foreach (NCREMKItem markingItem in markingUnit.MKItems)
                    {
                        markingItemSeq++;
                        // Items link to markingUnit.SID from the model, not to anything returned
                        // by the unit insert.
                        mkItemDAO.InsertMarkingItem(this.MakeEntityFromMKItem(markingUnit.SID, markingItemSeq, markingItem));

                        int itemStandardSeq = 0;
                        foreach (NCREMKItemStandard itemStandard in markingItem.MarkingItemStandards)
                        {
                            itemStandardSeq++;
                            mkItemStandardDAO.InsertMarkingItemStandard(this.MakeEntityFromMKItemStandard(markingItem.SID, itemStandardSeq, itemStandard));
                        }
                    }
                }

                // Without this call the scope is disposed uncompleted and none of the inserts are
                // kept.
                trans.Complete();
            }

        }

        /// <summary>
        /// Removes children before parents (standards, items, then units) in one scope, selected by
        /// testing and paper SIDs. The marking paper row stays in place.
        /// </summary>
        public void DeleteMKPaperUnitsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            INCRECBMMKUnitDAO mkUnitDAO = this.GetCBMMKUnitDAO();
            INCRECBMMKItemDAO mkItemDAO = this.GetCBMMKItemDAO();
            INCRECBMMKItemStandardDAO mkItemStandardDAO = this.GetCBMMKItemStandardDAO();

            //--使用事务
            using (TransactionScope trans = TransactionScopeFactory.MakeReadCommitted())
            {
                mkItemStandardDAO.DeleteMarkingItemStandardsByTRPaperSID(trTestingSID, trPaperSID);
                mkItemDAO.DeleteMarkingItemsByTRPaperSID(trTestingSID, trPaperSID);
                mkUnitDAO.DeleteMarkingUnitByTRPaperSID(trTestingSID, trPaperSID);
                trans.Complete();
            }
        }

        /// <summary>
        /// Same child-first order as the method above, but selected by the marking paper SID. The
        /// paper row is left for DeleteMKPaperBySID.
        /// </summary>
        public void DeleteMKPaperUnitsByMKPaperSID(string mkPaperSID)
        {
            INCRECBMMKUnitDAO mkUnitDAO = this.GetCBMMKUnitDAO();
            INCRECBMMKItemDAO mkItemDAO = this.GetCBMMKItemDAO();
            INCRECBMMKItemStandardDAO mkItemStandardDAO = this.GetCBMMKItemStandardDAO();

            //--使用事务
            using (TransactionScope trans = TransactionScopeFactory.MakeReadCommitted())
            {
                mkItemStandardDAO.DeleteMarkingItemStandardsByMKPaperSID(mkPaperSID);
                mkItemDAO.DeleteMarkingItemsByMKPaperSID(mkPaperSID);
                mkUnitDAO.DeleteMarkingUnitByMKPaperSID(mkPaperSID);
                trans.Complete();
            }
        }

        /// <summary>
        /// Removes only the paper row. Its units, items and standards are not touched here.
        /// </summary>
        public void DeleteMKPaperBySID(string mkPaperSID)
        {
            INCRECBMMKPaperDAO mkPaperDAO = this.GetCBMMKPaperDAO();
            using (TransactionScope trans = TransactionScopeFactory.MakeReadCommitted())
            {
                mkPaperDAO.DeleteMarkingPaperBySID(mkPaperSID);
                trans.Complete();
            }
        }

        #endregion

        #region [--INCREMKPaperService 成员--]

        public NCREMKPaper GetFirstMKPaperByTRPaperSID(string trPaperSID)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The marking paper SID comes from the current review context's paper. The conversion uses
        /// the entity's static MakeMarkingPaperFromEntity rather than this class's
        /// MakeMKPaperFromEntity.
        /// </summary>
        public NCREMKPaper GetMKPaperByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            string mkPaperSID = RVContext.GetValidCurrent().GetValidRVPaper().GetMKPaperSID();
            INCRECBMMKPaperDAO paperDAO = this.GetCBMMKPaperDAO();
            WELSAVIO_CBM_MARKING_PAPER entity_mkPaper = paperDAO.LoadMarkingPaperBySID(mkPaperSID);
            return WELSAVIO_CBM_MARKING_PAPER.MakeMarkingPaperFromEntity(entity_mkPaper);
        }

        public List<NCREMKPaper> GetMKPapersByTRTesting(string trTestingSID)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Loads the paper and then its units for the same context SID. When the paper has no
        /// units, ResetMarkingUnits receives null.
        /// </summary>
        public NCREMKPaper GetMKPaperWithUnitsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            string mkPaperSID = RVContext.GetValidCurrent().GetValidRVPaper().GetMKPaperSID();
            NCREMKPaper mkPaper = this.LoadMKPaperByMKPaperSID(mkPaperSID);
            if (mkPaper == null)
                return null;
            INCREMKUnitCollection markingUnits = this.LoadMKUnitsByMKPaperSID(mkPaperSID);
            mkPaper.ResetMarkingUnits(markingUnits);
            return mkPaper;
        }

        /// <summary>
        /// Returns null when the context's paper has no units.
        /// </summary>
        public INCREMKUnitCollection GetMKUnitsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            string mkPaperSID = RVContext.GetValidCurrent().GetValidRVPaper().GetMKPaperSID();
            return this.LoadMKUnitsByMKPaperSID(mkPaperSID);
        }

        #endregion
    }
}
