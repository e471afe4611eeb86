/*
 * Declares one read-only call that loads the full list of testing settings.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    public interface INCRECBTTestingSettingDAO
    {
        List<WELSAVIO_CBT_TESTING_SETTING> LoadSettingList();
    }
}
