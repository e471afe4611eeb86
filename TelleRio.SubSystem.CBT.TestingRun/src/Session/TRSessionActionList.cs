/*
 * A list of exam session actions that can be copied into the base SessionActionList with their
 * order kept.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.Model.Session;

namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    /// <summary>
    /// 考试场次操作列表
    /// </summary>
    public class TRSessionActionList : List<TRSessionActionBase>
    {
        public TRSessionActionList()
        {

        }

        public TRSessionActionList(IEnumerable<TRSessionActionBase> collection)
            : base(collection)
        {

        }

        /// <summary>
        /// 转换为基础场次操作列表
        /// </summary>
        /// <returns></returns>
        public SessionActionList ToBaseSessionActions()
        {
            SessionActionList baseActions = new SessionActionList();
            foreach (TRSessionActionBase action in this)
            {
                // Adds the same action references, not copies, so both lists share the action
                // objects.
                baseActions.Add(action);
            }
            return baseActions;
        }
    }
}
