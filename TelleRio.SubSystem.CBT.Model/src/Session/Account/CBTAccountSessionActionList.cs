/*
 * Holds CBT account session actions and copies them into a general SessionActionList for code that
 * works with the base action list.
 */
using System.Collections;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.Model.Session.Account
{
    public class CBTAccountSessionActionList : List<CBTAccountSessionActionBase>
    {
        public CBTAccountSessionActionList() : base()
        {
        }

        public CBTAccountSessionActionList(System.Collections.Generic.IEnumerable<CBTAccountSessionActionBase> collection) : base(collection)
        {
        }

        /// <summary>
        /// Adds each element in list order to a new list, so an empty list yields an empty result.
        /// </summary>
        public SessionActionList ToBaseSessionActions()
        {
        	SessionActionList sessionActions = new SessionActionList();
        	
            foreach (CBTAccountSessionActionBase cbtAccountSessionAction in this)
            {
        		sessionActions.Add(cbtAccountSessionAction);
            }
        	
        	return sessionActions;
         }
    }
}
