/*
 * Hands out the data access objects for each table of one SQLite package, all bound to the
 * connection string given at construction. Every getter builds a new DAO on each call and caches
 * nothing, so two calls return two independent objects. The factory's only state is that string.
 * Callers obtain whichever DAOs they need for import, export, delete, insert or load, and all of
 * them work against the same database. Since nothing is shared beyond the string, the order in
 * which getters are called does not matter.
 */
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 素材库(QB)DAO工厂：SQLite数据包文件(连接串)上的各表DAO，每次调用新建一个DAO
    /// </summary>
    public class EntLibSQLiteCBTQBDAOFactory : ICBTQBDAOFactory
    {
        /// <summary>
        /// Set once in the constructor and never changed, so every DAO from this factory targets
        /// the same database.
        /// </summary>
        private readonly string connectionString_;

        /// <summary>
        /// The string is not checked here; it is only handed on to each DAO's constructor, so this
        /// constructor raises nothing for a null or wrong value.
        /// </summary>
        public EntLibSQLiteCBTQBDAOFactory(string connectionString)
        {
            this.connectionString_ = connectionString;
        }

        public ICBTQBASRDAO GetCBTQBASRDAO()
        {
            // Returns a new instance on each call, so calling the getter again gives a second
            // object with the same connection string.
            return new EntLibSQLiteCBTQBASRDAO(connectionString_);
        }

        public ICBTQBAttributeDefDAO GetCBTQBAttributeDefDAO()
        {
            return new EntLibSQLiteCBTQBAttributeDefDAO(connectionString_);
        }

        public ICBTQBAttributeSetDAO GetCBTQBAttributeSetDAO()
        {
            return new EntLibSQLiteCBTQBAttributeSetDAO(connectionString_);
        }

        public ICBTQBAttributeValDAO GetCBTQBAttributeValDAO()
        {
            return new EntLibSQLiteCBTQBAttributeValDAO(connectionString_);
        }

        public ICBTQBItemDAO GetCBTQBItemDAO()
        {
            return new EntLibSQLiteCBTQBItemDAO(connectionString_);
        }

        public ICBTQBItemFamilyDAO GetCBTQBItemFamilyDAO()
        {
            // The item-family DAO returned here also offers LoadItemFamilys, which keys the
            // families of one division by CODE.
            return new EntLibSQLiteCBTQBItemFamilyDAO(connectionString_);
        }

        public ICBTQBItemMarkDAO GetCBTQBItemMarkDAO()
        {
            return new EntLibSQLiteCBTQBItemMarkDAO(connectionString_);
        }

        public ICBTQBItemResourceDAO GetCBTQBItemResourceDAO()
        {
            return new EntLibSQLiteCBTQBItemResourceDAO(connectionString_);
        }

        public ICBTQBSubItemDAO GetCBTQBSubItemDAO()
        {
            return new EntLibSQLiteCBTQBSubItemDAO(connectionString_);
        }

        public ICBTQBSubItemFamilyDAO GetCBTQBSubItemFamilyDAO()
        {
            // The sub-item-family DAO mirrors the item-family one, loading the families of a
            // division keyed by CODE.
            return new EntLibSQLiteCBTQBSubItemFamilyDAO(connectionString_);
        }

        public ICBTQBInteractionDAO GetCBTQBInteractionDAO()
        {
            return new EntLibSQLiteCBTQBInteractionDAO(connectionString_);
        }

        public ICBTQBChoiceInteractionDAO GetCBTQBChoiceInteractionDAO()
        {
            // The choice-interaction DAO returned here adds export and load by item SIDs on top of
            // the per-division import, export, delete and insert.
            return new EntLibSQLiteCBTQBChoiceInteractionDAO(connectionString_);
        }

        public ICBTQBDocEditInteractionDAO GetCBTQBDocEditInteractionDAO()
        {
            return new EntLibSQLiteCBTQBDocEditInteractionDAO(connectionString_);
        }

        public ICBTQBGapMatchInteractionDAO GetCBTQBGapMatchInteractionDAO()
        {
            return new EntLibSQLiteCBTQBGapMatchInteractionDAO(connectionString_);
        }

        public ICBTQBTextEntryInteractionDAO GetCBTQBTextEntryInteractionDAO()
        {
            // The text-entry DAO has the same set of members as the choice-interaction one, over
            // its own table and columns.
            return new EntLibSQLiteCBTQBTextEntryInteractionDAO(connectionString_);
        }

        public ICBTQBFileOperInteractionDAO GetCBTQBFileOperInteractionDAO()
        {
            return new EntLibSQLiteCBTQBFileOperInteractionDAO(connectionString_);
        }

        public ICBTQBPaperDAO GetCBTQBPaperDAO()
        {
            return new EntLibSQLiteCBTQBPaperDAO(connectionString_);
        }

        public ICBTQBLeadDAO GetCBTQBLeadDAO()
        {
            return new EntLibSQLiteCBTQBLeadDAO(connectionString_);
        }

        public ICBTQBPaperResourceDAO GetCBTQBPaperResourceDAO()
        {
            // The paper-resource DAO also loads the resources of one paper within a division, as a
            // list.
            return new EntLibSQLiteCBTQBPaperResourceDAO(connectionString_);
        }

        public ICBTQBPRImageDAO GetCBTQBPRImageDAO()
        {
            return new EntLibSQLiteCBTQBPRImageDAO(connectionString_);
        }

        public ICBTQBPRPlayDAO GetCBTQBPRPlayDAO()
        {
            // The PR play DAO offers only the per-division import, export, delete and insert.
            return new EntLibSQLiteCBTQBPRPlayDAO(connectionString_);
        }

        public ICBTQBPRPlayAudioDAO GetCBTQBPRPlayAudioDAO()
        {
            return new EntLibSQLiteCBTQBPRPlayAudioDAO(connectionString_);
        }

        public ICBTQBPRPlayVideoDAO GetCBTQBPRPlayVideoDAO()
        {
            return new EntLibSQLiteCBTQBPRPlayVideoDAO(connectionString_);
        }

        public ICBTQBPaperItemPoolDAO GetCBTQBPaperItemPoolDAO()
        {
            return new EntLibSQLiteCBTQBPaperItemPoolDAO(connectionString_);
        }

        public ICBTQBPoolItemReferDAO GetCBTQBPoolItemReferDAO()
        {
            return new EntLibSQLiteCBTQBPoolItemReferDAO(connectionString_);
        }

        public ICBTQBPageDAO GetCBTQBPageDAO()
        {
            return new EntLibSQLiteCBTQBPageDAO(connectionString_);
        }

        public ICBTQBPageFamilyDAO GetCBTQBPageFamilyDAO()
        {
            return new EntLibSQLiteCBTQBPageFamilyDAO(connectionString_);
        }

        public ICBTQBTimingBundleDAO GetCBTQBTimingBundleDAO()
        {
            return new EntLibSQLiteCBTQBTimingBundleDAO(connectionString_);
        }

        public ICBTQBTimingLineDAO GetCBTQBTimingLineDAO()
        {
            return new EntLibSQLiteCBTQBTimingLineDAO(connectionString_);
        }

        public ICBTQBTLCustomDAO GetCBTQBTLCustomDAO()
        {
            return new EntLibSQLiteCBTQBTLCustomDAO(connectionString_);
        }

        public ICBTQBTLPagePrivateDAO GetCBTQBTLPagePrivateDAO()
        {
            // Like the PR play DAO, the TL page-private DAO has only the per-division import,
            // export, delete and insert.
            return new EntLibSQLiteCBTQBTLPagePrivateDAO(connectionString_);
        }
    }
}
