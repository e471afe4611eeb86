/*
 * Creates per-table DAOs, all over one DataSet given at construction, so the QB tables can be read
 * and written in memory. Each getter returns a new DAO on every call and caches nothing. Because
 * every DAO wraps the same dataSet_, rows added through one DAO are visible to every other. Some
 * DAOs read tables beyond their own; for example, the interaction DAO reads CBT_QB_SUBITEMS. Those
 * tables must therefore be filled in this same DataSet before such reads return anything.
 */
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    /// 素材库(QB)DAO工厂：内存数据集(DataSet)上的各表DAO，每次调用新建一个DAO
    /// </summary>
    public class ADONetDSCBTQBDAOFactory : ICBTQBDAOFactory
    {
        /// <summary>
        /// The single DataSet shared by every DAO this factory creates; it is readonly, so all DAOs
        /// from one factory always see the same tables.
        /// </summary>
        private readonly DataSet dataSet_;

        public ADONetDSCBTQBDAOFactory(DataSet dataSet)
        {
            // Stored as given; it reaches the DAOs only when a getter is called.
            this.dataSet_ = dataSet;
        }

        public ICBTQBASRDAO GetCBTQBASRDAO()
        {
            // A new instance is built per call, so two calls give two objects; both wrap dataSet_,
            // so neither has rows the other cannot see.
            return new ADONetDSCBTQBASRDAO(dataSet_);
        }

        public ICBTQBAttributeDefDAO GetCBTQBAttributeDefDAO()
        {
            return new ADONetDSCBTQBAttributeDefDAO(dataSet_);
        }

        public ICBTQBAttributeSetDAO GetCBTQBAttributeSetDAO()
        {
            return new ADONetDSCBTQBAttributeSetDAO(dataSet_);
        }

        public ICBTQBAttributeValDAO GetCBTQBAttributeValDAO()
        {
            return new ADONetDSCBTQBAttributeValDAO(dataSet_);
        }

        public ICBTQBItemDAO GetCBTQBItemDAO()
        {
            return new ADONetDSCBTQBItemDAO(dataSet_);
        }

        public ICBTQBItemFamilyDAO GetCBTQBItemFamilyDAO()
        {
            return new ADONetDSCBTQBItemFamilyDAO(dataSet_);
        }

        public ICBTQBItemMarkDAO GetCBTQBItemMarkDAO()
        {
            return new ADONetDSCBTQBItemMarkDAO(dataSet_);
        }

        public ICBTQBItemResourceDAO GetCBTQBItemResourceDAO()
        {
            return new ADONetDSCBTQBItemResourceDAO(dataSet_);
        }

        public ICBTQBSubItemDAO GetCBTQBSubItemDAO()
        {
            return new ADONetDSCBTQBSubItemDAO(dataSet_);
        }

        public ICBTQBSubItemFamilyDAO GetCBTQBSubItemFamilyDAO()
        {
            return new ADONetDSCBTQBSubItemFamilyDAO(dataSet_);
        }

        public ICBTQBInteractionDAO GetCBTQBInteractionDAO()
        {
            // This DAO's load walks CBT_QB_SUBITEMS in the same DataSet. Interactions show up only
            // for sub-items added to this DataSet, for example through GetCBTQBSubItemDAO.
            return new ADONetDSCBTQBInteractionDAO(dataSet_);
        }

        public ICBTQBChoiceInteractionDAO GetCBTQBChoiceInteractionDAO()
        {
            // The choice, doc-edit, file-oper and gap-match DAOs pass the whole DataSet to
            // InteractionSIDsByItemSIDs, so their item-scoped lookups depend on whatever it holds
            // at call time.
            return new ADONetDSCBTQBChoiceInteractionDAO(dataSet_);
        }

        public ICBTQBDocEditInteractionDAO GetCBTQBDocEditInteractionDAO()
        {
            return new ADONetDSCBTQBDocEditInteractionDAO(dataSet_);
        }

        public ICBTQBGapMatchInteractionDAO GetCBTQBGapMatchInteractionDAO()
        {
            return new ADONetDSCBTQBGapMatchInteractionDAO(dataSet_);
        }

        public ICBTQBTextEntryInteractionDAO GetCBTQBTextEntryInteractionDAO()
        {
            return new ADONetDSCBTQBTextEntryInteractionDAO(dataSet_);
        }

        public ICBTQBFileOperInteractionDAO GetCBTQBFileOperInteractionDAO()
        {
            return new ADONetDSCBTQBFileOperInteractionDAO(dataSet_);
        }

        public ICBTQBPaperDAO GetCBTQBPaperDAO()
        {
            return new ADONetDSCBTQBPaperDAO(dataSet_);
        }

        public ICBTQBLeadDAO GetCBTQBLeadDAO()
        {
            return new ADONetDSCBTQBLeadDAO(dataSet_);
        }

        public ICBTQBPaperResourceDAO GetCBTQBPaperResourceDAO()
        {
            return new ADONetDSCBTQBPaperResourceDAO(dataSet_);
        }

        public ICBTQBPRImageDAO GetCBTQBPRImageDAO()
        {
            return new ADONetDSCBTQBPRImageDAO(dataSet_);
        }

        public ICBTQBPRPlayDAO GetCBTQBPRPlayDAO()
        {
            return new ADONetDSCBTQBPRPlayDAO(dataSet_);
        }

        public ICBTQBPRPlayAudioDAO GetCBTQBPRPlayAudioDAO()
        {
            return new ADONetDSCBTQBPRPlayAudioDAO(dataSet_);
        }

        public ICBTQBPRPlayVideoDAO GetCBTQBPRPlayVideoDAO()
        {
            return new ADONetDSCBTQBPRPlayVideoDAO(dataSet_);
        }

        public ICBTQBPaperItemPoolDAO GetCBTQBPaperItemPoolDAO()
        {
            return new ADONetDSCBTQBPaperItemPoolDAO(dataSet_);
        }

        public ICBTQBPoolItemReferDAO GetCBTQBPoolItemReferDAO()
        {
            return new ADONetDSCBTQBPoolItemReferDAO(dataSet_);
        }

        public ICBTQBPageDAO GetCBTQBPageDAO()
        {
            return new ADONetDSCBTQBPageDAO(dataSet_);
        }

        public ICBTQBPageFamilyDAO GetCBTQBPageFamilyDAO()
        {
            return new ADONetDSCBTQBPageFamilyDAO(dataSet_);
        }

        public ICBTQBTimingBundleDAO GetCBTQBTimingBundleDAO()
        {
            return new ADONetDSCBTQBTimingBundleDAO(dataSet_);
        }

        public ICBTQBTimingLineDAO GetCBTQBTimingLineDAO()
        {
            return new ADONetDSCBTQBTimingLineDAO(dataSet_);
        }

        public ICBTQBTLCustomDAO GetCBTQBTLCustomDAO()
        {
            return new ADONetDSCBTQBTLCustomDAO(dataSet_);
        }

        public ICBTQBTLPagePrivateDAO GetCBTQBTLPagePrivateDAO()
        {
            return new ADONetDSCBTQBTLPagePrivateDAO(dataSet_);
        }
    }
}
