/*
 * Creates transaction scopes that join an ambient transaction or start a new one.
 */
using System.Transactions;

namespace TelleRio.SubSystem.CBT.DAL.Util
{
    public static class TransactionScopeFactory
    {
        /// <summary>
        /// Uses read-committed instead of the System.Transactions default of Serializable. Joining
        /// an ambient transaction that has a different isolation level throws ArgumentException.
        /// </summary>
        public static TransactionScope MakeReadCommitted()
        {
            return new TransactionScope(TransactionScopeOption.Required,
                                        new TransactionOptions()
                                        {
                                            IsolationLevel = IsolationLevel.ReadCommitted
                                        });
        }

        public static TransactionScope MakeDefault()
        {
            return new TransactionScope(TransactionScopeOption.Required);
        }
    }
}
