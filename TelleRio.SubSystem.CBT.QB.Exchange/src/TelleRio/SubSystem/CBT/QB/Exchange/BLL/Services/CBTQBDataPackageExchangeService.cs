/*
 * Moves question-bank data between two stores, each reached through an ICBTQBDAOFactory, and can
 * also clear that data from one store. Each of 31 tables is copied by asking the source DAO for an
 * IDataReader and passing it straight to the matching import on the destination DAO. One copy
 * overload takes every row of a division value. The other narrows the ten item-level tables to
 * given item SIDs. The delete path visits the same tables in exactly the reverse order. The public
 * methods either call these helpers directly, build the source from a SQLite file path, or run the
 * whole sequence inside a TransactionScope that commits only when every step returns.
 */
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.QB.Exchange.BLL.Services
{
    /// <summary>
    /// 数据导入导出。
    /// </summary>
    public class CBTQBDataPackageExchangeService
    {
        #region 构造函数

        /// <summary>
        /// 构造函数。
        /// </summary>
        public CBTQBDataPackageExchangeService()
        {
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Copies all 31 tables for one division value, one table at a time, in a fixed order. Each
        /// step streams its rows from reader to import without gathering them here. There is no
        /// transaction at this level. If a step throws, the tables already imported stay in the
        /// destination unless the caller set up an ambient TransactionScope.
        /// </summary>
        protected void CopyQBDPData(ICBTQBDAOFactory cbtqbDAOFactory_src,
                                    ICBTQBDAOFactory cbtqbDAOFactory_dest,
                                    BasicInfo paperInfo,
                                    string paperDivVal = null)
        {
            // The using block disposes each reader as soon as its import returns, and also when
            // the import throws. So at most one source reader is open at any moment.
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBAttributeSetDAO().ExportAttributeSetRecordsByDivVal(paperDivVal))
            {
                // DeleteQBDPData deletes in exactly the reverse of the order used here, ending
                // with attribute sets. When a table is added to or moved in this sequence, change
                // the deletion sequence to match so the two stay mirrored.
                cbtqbDAOFactory_dest.GetCBTQBAttributeSetDAO().ImportAttributeSetRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBAttributeDefDAO().ExportAttributeDefRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBAttributeDefDAO().ImportAttributeDefRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBAttributeValDAO().ExportAttributeValRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBAttributeValDAO().ImportAttributeValRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBASRDAO().ExportASRRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBASRDAO().ImportASRRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBItemFamilyDAO().ExportItemFamilyRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBItemFamilyDAO().ImportItemFamilyRecords(reader);
            }
            // In this overload, items are exported by division value alone. Every item of the
            // division is copied, not only the items one paper uses.
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBItemDAO().ExportItemRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBItemDAO().ImportItemRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBSubItemFamilyDAO().ExportSubItemFamilyRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBSubItemFamilyDAO().ImportSubItemFamilyRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBSubItemDAO().ExportSubItemRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBSubItemDAO().ImportSubItemRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBInteractionDAO().ExportInteractionRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBInteractionDAO().ImportInteractionRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBChoiceInteractionDAO().ExportChoiceInteractionRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBChoiceInteractionDAO().ImportChoiceInteractionRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBGapMatchInteractionDAO().ExportGapMatchInteractionRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBGapMatchInteractionDAO().ImportGapMatchInteractionRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBDocEditInteractionDAO().ExportDocEditInteractionRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBDocEditInteractionDAO().ImportDocEditInteractionRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBTextEntryInteractionDAO().ExportTextEntryInteractionRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBTextEntryInteractionDAO().ImportTextEntryInteractionRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBFileOperInteractionDAO().ExportFileOperInteractionRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBFileOperInteractionDAO().ImportFileOperInteractionRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBItemMarkDAO().ExportItemMarkRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBItemMarkDAO().ImportItemMarkRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBItemResourceDAO().ExportItemResourceRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBItemResourceDAO().ImportItemResourceRecords(reader);
            }
            // Only this step selects by the paper's ID as well as the division value. The tables
            // around it still take every row of the division. paperInfo is first dereferenced
            // here, after sixteen tables have been imported. A null paperInfo therefore throws
            // NullReferenceException with those imports already done.
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPaperDAO().ExportPaperRecordsBySID(paperInfo.ID, paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPaperDAO().ImportPaperRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBLeadDAO().ExportLeadRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBLeadDAO().ImportLeadRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPaperResourceDAO().ExportPaperResourceRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPaperResourceDAO().ImportPaperResourceRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPRImageDAO().ExportPRImageRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPRImageDAO().ImportPRImageRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPRPlayDAO().ExportPRPlayRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPRPlayDAO().ImportPRPlayRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPRPlayAudioDAO().ExportPRPlayAudioRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPRPlayAudioDAO().ImportPRPlayAudioRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPRPlayVideoDAO().ExportPRPlayVideoRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPRPlayVideoDAO().ImportPRPlayVideoRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPageFamilyDAO().ExportPageFamilyRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPageFamilyDAO().ImportPageFamilyRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPageDAO().ExportPageRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPageDAO().ImportPageRecords(reader);
            }
            // Timing bundles are imported before timing lines, and both come after pages and page
            // families. This keeps the same relative order the delete path reverses.
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBTimingBundleDAO().ExportTimingBundleRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBTimingBundleDAO().ImportTimingBundleRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBTimingLineDAO().ExportTimingLineRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBTimingLineDAO().ImportTimingLineRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBTLCustomDAO().ExportTLCustomRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBTLCustomDAO().ImportTLCustomRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBTLPagePrivateDAO().ExportTLPagePrivateRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBTLPagePrivateDAO().ImportTLPagePrivateRecords(reader);
            }
            // The two pool tables are the last steps. They are exported by division value only,
            // like the page and timing tables above.
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPaperItemPoolDAO().ExportPaperItemPoolRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPaperItemPoolDAO().ImportPaperItemPoolRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPoolItemReferDAO().ExportPoolItemReferRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPoolItemReferDAO().ImportPoolItemReferRecords(reader);
            }
        }

        /// <summary>
        /// Runs the same 31-step copy, but ten item-level tables use ByItemSIDs exports that take
        /// both the division value and itemSIDs. Those tables are items, sub items, the generic
        /// interaction table and its five specialised ones, item marks and item resources.
        /// Attribute, family, paper, lead, resource, page, timing and pool tables are still copied
        /// whole for the division. This method never checks itemSIDs for null or empty before
        /// passing it on.
        /// </summary>
        protected void CopyQBDPData(ICBTQBDAOFactory cbtqbDAOFactory_src,
                                    ICBTQBDAOFactory cbtqbDAOFactory_dest,
                                    BasicInfo paperInfo,
                                    IEnumerable<string> itemSIDs,
                                    string paperDivVal = null)
        {
            // The attribute tables are not narrowed by itemSIDs. They are copied for the whole
            // division, exactly as in the other overload.
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBAttributeSetDAO().ExportAttributeSetRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBAttributeSetDAO().ImportAttributeSetRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBAttributeDefDAO().ExportAttributeDefRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBAttributeDefDAO().ImportAttributeDefRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBAttributeValDAO().ExportAttributeValRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBAttributeValDAO().ImportAttributeValRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBASRDAO().ExportASRRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBASRDAO().ImportASRRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBItemFamilyDAO().ExportItemFamilyRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBItemFamilyDAO().ImportItemFamilyRecords(reader);
            }
            // The same itemSIDs sequence is passed unchanged to all ten item-level exports. If
            // building it is costly, or its contents could change between calls, turn it into a
            // list before calling.
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBItemDAO().ExportItemRecordsByItemSIDs(paperDivVal, itemSIDs))
            {
                cbtqbDAOFactory_dest.GetCBTQBItemDAO().ImportItemRecords(reader);
            }
            // Sub item families sit between the filtered item and sub item steps, yet are still
            // taken for the whole division.
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBSubItemFamilyDAO().ExportSubItemFamilyRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBSubItemFamilyDAO().ImportSubItemFamilyRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBSubItemDAO().ExportSubItemRecordsByItemSIDs(paperDivVal, itemSIDs))
            {
                cbtqbDAOFactory_dest.GetCBTQBSubItemDAO().ImportSubItemRecords(reader);
            }
            // The generic interaction rows are imported before the five specialised interaction
            // tables that follow. This matches the order of the division-wide overload.
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBInteractionDAO().ExportInteractionRecordsByItemSIDs(paperDivVal, itemSIDs))
            {
                cbtqbDAOFactory_dest.GetCBTQBInteractionDAO().ImportInteractionRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBChoiceInteractionDAO().ExportChoiceInteractionRecordsByItemSIDs(paperDivVal, itemSIDs))
            {
                cbtqbDAOFactory_dest.GetCBTQBChoiceInteractionDAO().ImportChoiceInteractionRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBGapMatchInteractionDAO().ExportGapMatchInteractionRecordsByItemSIDs(paperDivVal, itemSIDs))
            {
                cbtqbDAOFactory_dest.GetCBTQBGapMatchInteractionDAO().ImportGapMatchInteractionRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBDocEditInteractionDAO().ExportDocEditInteractionRecordsByItemSIDs(paperDivVal, itemSIDs))
            {
                cbtqbDAOFactory_dest.GetCBTQBDocEditInteractionDAO().ImportDocEditInteractionRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBTextEntryInteractionDAO().ExportTextEntryInteractionRecordsByItemSIDs(paperDivVal, itemSIDs))
            {
                cbtqbDAOFactory_dest.GetCBTQBTextEntryInteractionDAO().ImportTextEntryInteractionRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBFileOperInteractionDAO().ExportFileOperInteractionRecordsByItemSIDs(paperDivVal, itemSIDs))
            {
                cbtqbDAOFactory_dest.GetCBTQBFileOperInteractionDAO().ImportFileOperInteractionRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBItemMarkDAO().ExportItemMarkRecordsByItemSIDs(paperDivVal, itemSIDs))
            {
                cbtqbDAOFactory_dest.GetCBTQBItemMarkDAO().ImportItemMarkRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBItemResourceDAO().ExportItemResourceRecordsByItemSIDs(paperDivVal, itemSIDs))
            {
                cbtqbDAOFactory_dest.GetCBTQBItemResourceDAO().ImportItemResourceRecords(reader);
            }
            // This step is identical in both overloads. The paper is selected by paperInfo.ID and
            // the division value regardless of itemSIDs. A null paperInfo throws here after the
            // item-level tables have been imported.
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPaperDAO().ExportPaperRecordsBySID(paperInfo.ID, paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPaperDAO().ImportPaperRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBLeadDAO().ExportLeadRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBLeadDAO().ImportLeadRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPaperResourceDAO().ExportPaperResourceRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPaperResourceDAO().ImportPaperResourceRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPRImageDAO().ExportPRImageRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPRImageDAO().ImportPRImageRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPRPlayDAO().ExportPRPlayRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPRPlayDAO().ImportPRPlayRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPRPlayAudioDAO().ExportPRPlayAudioRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPRPlayAudioDAO().ImportPRPlayAudioRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPRPlayVideoDAO().ExportPRPlayVideoRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPRPlayVideoDAO().ImportPRPlayVideoRecords(reader);
            }
            // From here on, page, timing and pool tables are copied for the whole division, just
            // as in the division-wide overload.
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPageFamilyDAO().ExportPageFamilyRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPageFamilyDAO().ImportPageFamilyRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPageDAO().ExportPageRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPageDAO().ImportPageRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBTimingBundleDAO().ExportTimingBundleRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBTimingBundleDAO().ImportTimingBundleRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBTimingLineDAO().ExportTimingLineRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBTimingLineDAO().ImportTimingLineRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBTLCustomDAO().ExportTLCustomRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBTLCustomDAO().ImportTLCustomRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBTLPagePrivateDAO().ExportTLPagePrivateRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBTLPagePrivateDAO().ImportTLPagePrivateRecords(reader);
            }
            // Pool tables ignore itemSIDs and are copied for every row of the division.
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPaperItemPoolDAO().ExportPaperItemPoolRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPaperItemPoolDAO().ImportPaperItemPoolRecords(reader);
            }
            using (IDataReader reader = cbtqbDAOFactory_src.GetCBTQBPoolItemReferDAO().ExportPoolItemReferRecordsByDivVal(paperDivVal))
            {
                cbtqbDAOFactory_dest.GetCBTQBPoolItemReferDAO().ImportPoolItemReferRecords(reader);
            }
        }

        /// <summary>
        /// Clears the same 31 tables from one store, in exactly the reverse of the copy order, so
        /// pool references go first and attribute sets last. Every table is cleared by division
        /// value, except the paper table, which is cleared through DeletePaperBySID with
        /// paperInfo.ID and the division value. Nothing here is transactional. An exception leaves
        /// the deletes already issued in place unless the caller supplied a scope.
        /// </summary>
        protected void DeleteQBDPData(ICBTQBDAOFactory cbtqbDAOFactory
                                    , BasicInfo paperInfo
                                    , string paperDivVal = null)
        {
            // Pool references and paper item pools are the last tables copied, so they are the
            // first removed.
            cbtqbDAOFactory.GetCBTQBPoolItemReferDAO().DeletePoolItemReferRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBPaperItemPoolDAO().DeletePaperItemPoolRecordsByDivVal(paperDivVal);            
            cbtqbDAOFactory.GetCBTQBTLPagePrivateDAO().DeleteTLPagePrivateRecordsByDivVal(paperDivVal);                        
            cbtqbDAOFactory.GetCBTQBTLCustomDAO().DeleteTLCustomRecordsByDivVal(paperDivVal);                        
            cbtqbDAOFactory.GetCBTQBTimingLineDAO().DeleteTimingLineRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBTimingBundleDAO().DeleteTimingBundleRecordsByDivVal(paperDivVal);
            // Pages are removed before page families, the reverse of their copy order.
            cbtqbDAOFactory.GetCBTQBPageDAO().DeletePageRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBPageFamilyDAO().DeletePageFamilyRecordsByDivVal(paperDivVal);
            // The three PRPlay-related tables and PRImage are cleared before paper resources. This
            // mirrors the copy, where paper resources come first.
            cbtqbDAOFactory.GetCBTQBPRPlayVideoDAO().DeletePRPlayVideoRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBPRPlayAudioDAO().DeletePRPlayAudioRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBPRPlayDAO().DeletePRPlayRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBPRImageDAO().DeletePRImageRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBPaperResourceDAO().DeletePaperResourceRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBLeadDAO().DeleteLeadRecordsByDivVal(paperDivVal);            
            // paperInfo is first dereferenced here, after fourteen deletes have already run. A
            // null paperInfo throws NullReferenceException with those deletes applied, unless an
            // enclosing transaction rolls them back.
            cbtqbDAOFactory.GetCBTQBPaperDAO().DeletePaperBySID(paperInfo.ID, paperDivVal);            
            cbtqbDAOFactory.GetCBTQBItemResourceDAO().DeleteItemResourceRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBItemMarkDAO().DeleteItemMarkRecordsByDivVal(paperDivVal);
            // The five specialised interaction tables are cleared before the generic interaction
            // table, the reverse of the copy order.
            cbtqbDAOFactory.GetCBTQBFileOperInteractionDAO().DeleteFileOperInteractionRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBTextEntryInteractionDAO().DeleteTextEntryInteractionRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBDocEditInteractionDAO().DeleteDocEditInteractionRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBGapMatchInteractionDAO().DeleteGapMatchInteractionRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBChoiceInteractionDAO().DeleteChoiceInteractionRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBInteractionDAO().DeleteInteractionRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBSubItemDAO().DeleteSubItemRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBSubItemFamilyDAO().DeleteSubItemFamilyRecordsByDivVal(paperDivVal);

            // Items and item families are deleted only after every item-level table above them.
            // This keeps the sequence the exact reverse of the copy.
            cbtqbDAOFactory.GetCBTQBItemDAO().DeleteItemRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBItemFamilyDAO().DeleteItemFamilyRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBASRDAO().DeleteASRRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBAttributeValDAO().DeleteAttributeValRecordsByDivVal(paperDivVal);
            cbtqbDAOFactory.GetCBTQBAttributeDefDAO().DeleteAttributeDefRecordsByDivVal(paperDivVal);
            // Attribute sets are the first table copied, so they are the last removed.
            cbtqbDAOFactory.GetCBTQBAttributeSetDAO().DeleteAttributeSetRecordsByDivVal(paperDivVal);
        }

        #endregion

        #region 集成

        /// <summary>
        /// 从源导入数据到目标库。
        /// </summary>
        public void ImportData(ICBTQBDAOFactory cbtqbDAOFactory_src,
                                ICBTQBDAOFactory cbtqbDAOFactory_dest,
                                BasicInfo paperInfo,
                                string paperDivVal = null)
        {
            // Runs the division-wide copy without a transaction of its own. Use
            // ImportDataWithTrans when a partial import must not remain after a failure.
            CopyQBDPData(cbtqbDAOFactory_src, cbtqbDAOFactory_dest, paperInfo, paperDivVal);
        }

        /// <summary>
        /// Public entry for the itemSIDs-filtered copy. This class offers no transactional form of
        /// it. Wrap the call in a TransactionScope if the copy has to be all-or-nothing.
        /// </summary>
        public void ImportDataByItemSIDs(ICBTQBDAOFactory cbtqbDAOFactory_src,
                                        ICBTQBDAOFactory cbtqbDAOFactory_dest,
                                        BasicInfo paperInfo,
                                        IEnumerable<string> itemSIDs,
                                        string paperDivVal = null)
        {
            // paperDivVal is passed after itemSIDs to match the filtered overload's parameter
            // order. The compiler resolves the overload by the IEnumerable<string> argument.
            CopyQBDPData(cbtqbDAOFactory_src, cbtqbDAOFactory_dest, paperInfo, itemSIDs, paperDivVal);
        }

        /// <summary>
        /// 从源导入数据到目标库。以事务方式进行操作。
        /// </summary>
        public void ImportDataWithTrans(ICBTQBDAOFactory cbtqbDAOFactory_src,
                                ICBTQBDAOFactory cbtqbDAOFactory_dest,
                                BasicInfo paperInfo,
                                string paperDivVal = null)
        {
            // The scope is created before any reader is opened, so every export and import below
            // runs while it is the ambient transaction.
            using (TransactionScope tranScope = TransactionScopeFactory.MakeDefault())
            {
                CopyQBDPData(cbtqbDAOFactory_src, cbtqbDAOFactory_dest, paperInfo, paperDivVal);
                // Complete is reached only when all 31 steps return normally. If any step throws,
                // the scope is disposed without Complete and the transaction is rolled back
                // instead of committed.
                tranScope.Complete();
            }
        }

        /// <summary>
        /// 从源导入数据到CBT。
        /// </summary>
        public void ImportDataToCBTFromQBSQLiteFile(string srcFilePath,
                                        ICBTQBDAOFactory cbtqbDAOFactory_dest,
                                        BasicInfo paperInfo,
                                        string paperDivVal = null)
        {
            // srcFilePath is turned into a connection string with a null password. The resulting
            // factory serves only as the source of this one copy, which runs without a
            // transaction.
            ICBTQBDAOFactory cbtqbDAOFactory_src = new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(srcFilePath, null));
            CopyQBDPData(cbtqbDAOFactory_src, cbtqbDAOFactory_dest, paperInfo, paperDivVal);
        }

        /// <summary>
        /// 从源导入数据到CBT。以事务方式进行操作。
        /// </summary>
        public void ImportDataToCBTFromQBSQLiteFileWithTrans(string filePath_src, string password_src
                                                            , ICBTQBDAOFactory cbtqbDAOFactory_dest
                                                            , BasicInfo paperInfo
                                                            , string paperDivVal = null)
        {
            // The source factory is built from the file path and its password before the scope is
            // opened. Only the copy itself runs inside the scope.
            ICBTQBDAOFactory cbtqbDAOFactory_src = new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(filePath_src, password_src));

            using (TransactionScope tranScope = TransactionScopeFactory.MakeDefault())
            {
                CopyQBDPData(cbtqbDAOFactory_src, cbtqbDAOFactory_dest, paperInfo, paperDivVal);

                // Skipped when the copy throws, in which case disposing the scope rolls the
                // transaction back.
                tranScope.Complete();
            }
        }

        /// <summary>
        /// 删除数据。
        /// </summary>
        public void DeleteDataToCBTByPaper(ICBTQBDAOFactory cbtqbDAOFactory
                                            , BasicInfo paperInfo
                                            , string paperDivVal = null)
        {
            // Runs the full deletion without a transaction. A failure part-way leaves the deletes
            // done so far in place.
            DeleteQBDPData(cbtqbDAOFactory, paperInfo, paperDivVal);
        }

        /// <summary>
        /// 删除数据。以事务方式进行操作。
        /// </summary>
        public void DeleteDataToCBTByPaperWithTrans(ICBTQBDAOFactory cbtqbDAOFactory
                                                    , BasicInfo paperInfo
                                                    , string paperDivVal = null)
        {
            // The scope covers the whole 31-step deletion, including the paper delete that needs
            // paperInfo.
            using (TransactionScope tranScope = TransactionScopeFactory.MakeDefault()) 
            {
                DeleteQBDPData(cbtqbDAOFactory, paperInfo, paperDivVal);
                // Only a deletion that completes every step reaches Complete. Otherwise the scope
                // is disposed uncompleted and the transaction is rolled back rather than
                // committed.
                tranScope.Complete();
            }
        }
        #endregion
    }
}
