/*
 * Abstract base for papers. Subclasses supply the SID, name, code, effective time range and item
 * collection. The base class works out the begin and end times from the subclass's
 * GetEffectiveTimeRange and has a static SID generator. The begin and end getters each call the
 * abstract range method on their own, so overriding GetEffectiveTimeRange alone is enough for
 * both.
 */
using System;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Infrastructure.DataType;


namespace TelleRio.Biz.Model.Paper
{
    /// <summary>
    /// 书卷基类
    /// </summary>
    public abstract class PaperBase : IPaper {

        public PaperBase() { 

        }
        /// <summary>
        /// 获取书卷SID
        /// </summary>
        /// <returns></returns>
        public abstract string GetSID();


        /// <summary>
        /// 获取书卷名
        /// </summary>
        /// <returns></returns>
        public abstract string GetName();

        /// <summary>
        /// 获取书卷编号
        /// </summary>
        /// <returns></returns>
        public abstract string GetCode();

        public static string MakeSID() {
            // Delegates to SIDObject.NewSID, the same call PageResponse.MakeSID uses.
            return TelleRio.Infrastructure.DataType.SIDObject.NewSID();
        }


        /// <summary>
        /// 获取书卷生效时间段
        /// </summary>
        /// <returns></returns>
        public abstract DateTimeRange GetEffectiveTimeRange();
        
        /// <summary>
        /// 获取书卷生效时间段开始时间
        /// </summary>
        /// <returns></returns>
        public virtual DateTime GetEffectiveBeginTime(){
            // A null range returns DateTimeValue.Empty instead of throwing, so subclasses with no
            // effective period can return null from GetEffectiveTimeRange.
            var range = this.GetEffectiveTimeRange();
            return range != null ? range.Begin : DateTimeValue.Empty;
        }

        /// <summary>
        /// 获取书卷生效时间段的结束时间
        /// </summary>
        /// <returns></returns>
        public virtual DateTime GetEffectiveEndTime() {
            // This is a separate call to GetEffectiveTimeRange from the one in
            // GetEffectiveBeginTime. A subclass that builds a new range on each call is asked
            // twice when both ends are read.
            var range = this.GetEffectiveTimeRange();
            return range != null ? range.End : DateTimeValue.Empty;
        }

        /// <summary>
        /// 获取书卷点集合
        /// </summary>
        /// <returns></returns>
        public abstract IItemCollection GetItems();
    }


}
