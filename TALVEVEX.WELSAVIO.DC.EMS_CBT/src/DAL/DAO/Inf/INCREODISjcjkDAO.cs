/*
 * Declares score-table writing: CreateSjcjk makes the table, after which rows are added one at a
 * time or as a batch.
 */
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf
{
    public interface INCREODISjcjkDAO
    {
        void CreateSjcjk();
        int InsertSjcjk(WELSAVIO_SJCJK entity);
        int InsertSjcjksWithTran(IEnumerable<WELSAVIO_SJCJK> entities);
    }
}
