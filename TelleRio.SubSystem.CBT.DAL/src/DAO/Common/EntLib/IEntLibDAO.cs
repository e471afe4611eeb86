/*
 * Disposable data-access contract with a transaction flag, connection check, begin, commit and
 * rollback.
 */
using System;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib
{
    public interface IEntLibDAO : IDisposable
    {
        bool InTransaction { get; }
        bool ValidateConnection();
        void Begin();
        void Commit();
        void Rollback();
    }
}
