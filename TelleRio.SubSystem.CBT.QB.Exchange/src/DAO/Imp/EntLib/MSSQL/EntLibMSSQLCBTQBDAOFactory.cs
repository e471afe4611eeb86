/*
 * Hands out data access objects for the question-bank tables of one SQL Server database. The
 * factory keeps only the connection string given to its constructor and passes it to every DAO it
 * creates. Nothing is cached or reused, so two calls to the same getter return two independent
 * objects, and the caller owns each one. The DAOs share no state through the factory except that
 * string.
 */
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 素材库(QB)DAO工厂：SQL Server数据库(连接串)上的各表DAO，每次调用新建一个DAO
    /// </summary>
    public class EntLibMSSQLCBTQBDAOFactory : ICBTQBDAOFactory
    {
        /// <summary>
        /// Set once in the constructor and never changed afterwards, so every DAO from one factory
        /// instance points at the same database.
        /// </summary>
        private readonly string connectionString_;

        /// <summary>
        /// The value is stored without any check and handed on unchanged to each DAO this factory
        /// builds.
        /// </summary>
        public EntLibMSSQLCBTQBDAOFactory(string connectionString)
        {
            this.connectionString_ = connectionString;
        }

        public ICBTQBASRDAO GetCBTQBASRDAO()
        {
            // Every getter follows the same pattern: it constructs the EntLibMSSQL implementation
            // with connectionString_ and returns it through its ICBTQB interface. Callers
            // therefore depend only on the interface, and a different ICBTQBDAOFactory can supply
            // other implementations without changing them.
            return new EntLibMSSQLCBTQBASRDAO(connectionString_);
        }

        public ICBTQBAttributeDefDAO GetCBTQBAttributeDefDAO()
        {
            return new EntLibMSSQLCBTQBAttributeDefDAO(connectionString_);
        }

        public ICBTQBAttributeSetDAO GetCBTQBAttributeSetDAO()
        {
            return new EntLibMSSQLCBTQBAttributeSetDAO(connectionString_);
        }

        public ICBTQBAttributeValDAO GetCBTQBAttributeValDAO()
        {
            return new EntLibMSSQLCBTQBAttributeValDAO(connectionString_);
        }

        public ICBTQBItemDAO GetCBTQBItemDAO()
        {
            // Returns a new item DAO on each call; state set on one instance is not seen by
            // another obtained from a later call.
            return new EntLibMSSQLCBTQBItemDAO(connectionString_);
        }

        public ICBTQBItemFamilyDAO GetCBTQBItemFamilyDAO()
        {
            return new EntLibMSSQLCBTQBItemFamilyDAO(connectionString_);
        }

        public ICBTQBItemMarkDAO GetCBTQBItemMarkDAO()
        {
            return new EntLibMSSQLCBTQBItemMarkDAO(connectionString_);
        }

        public ICBTQBItemResourceDAO GetCBTQBItemResourceDAO()
        {
            return new EntLibMSSQLCBTQBItemResourceDAO(connectionString_);
        }

        public ICBTQBSubItemDAO GetCBTQBSubItemDAO()
        {
            // The interaction DAO's item-SID queries go through CBT_QB_SUBITEMS, so interaction
            // and sub-item data must live in the same database; the single shared connection
            // string keeps that true for all DAOs from this factory.
            return new EntLibMSSQLCBTQBSubItemDAO(connectionString_);
        }

        public ICBTQBSubItemFamilyDAO GetCBTQBSubItemFamilyDAO()
        {
            return new EntLibMSSQLCBTQBSubItemFamilyDAO(connectionString_);
        }

        public ICBTQBInteractionDAO GetCBTQBInteractionDAO()
        {
            return new EntLibMSSQLCBTQBInteractionDAO(connectionString_);
        }

        public ICBTQBChoiceInteractionDAO GetCBTQBChoiceInteractionDAO()
        {
            // The generic interaction DAO and the per-kind interaction DAOs such as this one are
            // separate objects with separate getters, each built fresh on the same connection
            // string.
            return new EntLibMSSQLCBTQBChoiceInteractionDAO(connectionString_);
        }

        public ICBTQBDocEditInteractionDAO GetCBTQBDocEditInteractionDAO()
        {
            return new EntLibMSSQLCBTQBDocEditInteractionDAO(connectionString_);
        }

        public ICBTQBGapMatchInteractionDAO GetCBTQBGapMatchInteractionDAO()
        {
            return new EntLibMSSQLCBTQBGapMatchInteractionDAO(connectionString_);
        }

        public ICBTQBTextEntryInteractionDAO GetCBTQBTextEntryInteractionDAO()
        {
            return new EntLibMSSQLCBTQBTextEntryInteractionDAO(connectionString_);
        }

        public ICBTQBFileOperInteractionDAO GetCBTQBFileOperInteractionDAO()
        {
            return new EntLibMSSQLCBTQBFileOperInteractionDAO(connectionString_);
        }

        public ICBTQBPaperDAO GetCBTQBPaperDAO()
        {
            // Paper-related DAOs are built the same way as the item ones; grouping in this class
            // does not share any connection or transaction between them.
            return new EntLibMSSQLCBTQBPaperDAO(connectionString_);
        }

        public ICBTQBLeadDAO GetCBTQBLeadDAO()
        {
            return new EntLibMSSQLCBTQBLeadDAO(connectionString_);
        }

        public ICBTQBPaperResourceDAO GetCBTQBPaperResourceDAO()
        {
            return new EntLibMSSQLCBTQBPaperResourceDAO(connectionString_);
        }

        public ICBTQBPRImageDAO GetCBTQBPRImageDAO()
        {
            return new EntLibMSSQLCBTQBPRImageDAO(connectionString_);
        }

        public ICBTQBPRPlayDAO GetCBTQBPRPlayDAO()
        {
            return new EntLibMSSQLCBTQBPRPlayDAO(connectionString_);
        }

        public ICBTQBPRPlayAudioDAO GetCBTQBPRPlayAudioDAO()
        {
            return new EntLibMSSQLCBTQBPRPlayAudioDAO(connectionString_);
        }

        public ICBTQBPRPlayVideoDAO GetCBTQBPRPlayVideoDAO()
        {
            return new EntLibMSSQLCBTQBPRPlayVideoDAO(connectionString_);
        }

        public ICBTQBPaperItemPoolDAO GetCBTQBPaperItemPoolDAO()
        {
            return new EntLibMSSQLCBTQBPaperItemPoolDAO(connectionString_);
        }

        public ICBTQBPoolItemReferDAO GetCBTQBPoolItemReferDAO()
        {
            return new EntLibMSSQLCBTQBPoolItemReferDAO(connectionString_);
        }

        public ICBTQBPageDAO GetCBTQBPageDAO()
        {
            return new EntLibMSSQLCBTQBPageDAO(connectionString_);
        }

        public ICBTQBPageFamilyDAO GetCBTQBPageFamilyDAO()
        {
            return new EntLibMSSQLCBTQBPageFamilyDAO(connectionString_);
        }

        public ICBTQBTimingBundleDAO GetCBTQBTimingBundleDAO()
        {
            return new EntLibMSSQLCBTQBTimingBundleDAO(connectionString_);
        }

        public ICBTQBTimingLineDAO GetCBTQBTimingLineDAO()
        {
            return new EntLibMSSQLCBTQBTimingLineDAO(connectionString_);
        }

        public ICBTQBTLCustomDAO GetCBTQBTLCustomDAO()
        {
            return new EntLibMSSQLCBTQBTLCustomDAO(connectionString_);
        }

        public ICBTQBTLPagePrivateDAO GetCBTQBTLPagePrivateDAO()
        {
            return new EntLibMSSQLCBTQBTLPagePrivateDAO(connectionString_);
        }
    }
}
