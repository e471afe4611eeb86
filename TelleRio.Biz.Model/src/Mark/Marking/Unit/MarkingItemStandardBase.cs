/*
 * Abstract marking standard that exposes identifiers, name and sequence number through overrides.
 * Static helpers test whether an SN counts as empty and create new SIDs through SIDObject, and
 * ExsitsSN combines the two for any subclass.
 */
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Mark.Marking.Unit
{
    public abstract class MarkingItemStandardBase
    {
        /// <summary>
        /// The empty marker is null, so IsSNEmpty treats only a null SN as empty.
        /// </summary>
        public static readonly string SN_EMPTY = null;

        /// <summary>
        /// 试题数据库唯一标识
        /// </summary>
        ///<returns></returns>
        public abstract string GetSID();

        /// <summary>
        /// 评分标准数据库唯一标识
        /// </summary>
        /// <returns></returns>
        public abstract string GetMarkStandardSID();

        /// <summary>
        /// 评分标准名称
        /// </summary>
        /// <returns></returns>
        public abstract string GetMarkStandardName();

        /// <summary>
        /// 排序号（eg:主观题1-1,主观题1-2,主观题1-3等等）
        /// </summary>
        /// <returns></returns>
        public abstract string GetSN();

        /// <summary>
        /// 看该阅卷标准能否分配数据，如果该阅卷单元SN不存在，它可能是一个错误的题目（eg:必答与选答的中间的题目等）
        /// </summary>
        public static bool IsSNEmpty(string sn)
        {
            return string.Equals(MarkingItemStandardBase.SN_EMPTY, sn);
        }

        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }

        /// <summary>
        /// True when the subclass's GetSN result is not null.
        /// </summary>
        public virtual bool ExsitsSN()
        {
            return !MarkingItemStandardBase.IsSNEmpty(this.GetSN());
        }
    }
}
