/*
 * Contract with one method that returns the current time as a DateTime.
 */
using System;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    public interface ICBTClockingDAO
    {
        DateTime LoadCurrentTime();
    }
}
