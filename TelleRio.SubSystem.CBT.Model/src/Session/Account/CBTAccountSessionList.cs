/*
 * A list of CBT account sessions with lookups by session SID, by current token and by creating
 * account SID. The single-item lookups return the first match or null. The account lookup returns
 * a new list holding every match.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Contract.Subject;

using TelleRio.Infrastructure.DataType;
using TelleRio.Infrastructure.DataType.Character;

namespace TelleRio.SubSystem.CBT.Model.Session.Account
{
    /// <summary>
    /// 表示账号会话列表的类，此类是一个集合类。
    /// </summary>
    public class CBTAccountSessionList : List<CBTAccountSession>, ICBTAccountSessionCollection
    {
        public CBTAccountSessionList()
            : base()
        {
        }

        public CBTAccountSessionList(IEnumerable<CBTAccountSession> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// 根据会话SID取CBT账户会话。
        /// </summary>
        /// <param name="sessionSID">会话SID。</param>
        /// <returns>CBT账户会话。</returns>
        public CBTAccountSession GetBySID(String sessionSID)
        {
            // Returns the first session whose SID equals the argument by ==, or null when none
            // does.
            return this.Find((item) => item.SID == sessionSID);
        }

        /// <summary>
        /// 根据会话令牌取CBT账户会话。
        /// </summary>
        /// <param name="currToken">会话令牌。</param>
        /// <returns>CBT账户会话。</returns>
        public CBTAccountSession GetByCurrentToken(String currToken)
        {
            // Applies the same first-match rule to the current token, and returns null when no
            // session holds that token.
            return this.Find((item) => item.CurrentToken == currToken);
        }


        #region GetByCreateAccount

        /// <summary>
        /// 根据创建账户SID取CBT账户会话列表。
        /// </summary>
        /// <param name="accountSID">账户SID。</param>
        /// <returns>CBT账户会话列表。</returns>
        public ICBTAccountSessionCollection GetByCreateAccount(String accountSID)
        {
            // A new list is always returned, and it is empty when the account created no session,
            // so callers get no null here.
            CBTAccountSessionList retuList = new CBTAccountSessionList();

            foreach (CBTAccountSession obj in this)
            {
                // Keeps every match in list order, so one account can map to several sessions.
                if (obj.CreateAccountSID == accountSID)
                {
                    retuList.Add(obj);
                }
            }

            return retuList;
        }

        #endregion
    }
}
