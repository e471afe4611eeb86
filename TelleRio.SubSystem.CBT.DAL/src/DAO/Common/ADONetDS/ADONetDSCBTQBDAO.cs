/*
 * Gives QB data-set DAOs a common base that passes the given DataSet straight to the ADONetDSDAO
 * constructor and adds no behavior of its own.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.ADONet.DS;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS
{
    /// <summary>
    /// 素材库（QB）内存数据集DAO的基类：即ADONetDSDAO，数据表取自给定的DataSet。
    /// </summary>
    public class ADONetDSCBTQBDAO : ADONetDSDAO
    {
        public ADONetDSCBTQBDAO(DataSet dataSet)
            : base(dataSet)
        {
        }
    }
}
