/*
 * Defines a paper that carries its own identity, code and validity window, together with an item
 * pool and an attribute value map. Each Get override reads straight from a property, so whatever
 * the properties hold at call time is what the base-class API sees. The constructor always creates
 * an empty pool and map. MakeWithSID builds a placeholder that holds only an identifier: empty
 * name and code, and DateTimeValue.Empty for both times.
 */
using TelleRio.Biz.Model.Attribute;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Infrastructure.DataType;
using System;

namespace TelleRio.Biz.Model.Paper
{
    /// <summary>
    /// 转换卷：用于根据（卷标识）为数据源的智能卷定制的一个特殊的卷功能。
    /// </summary>
    public class TransferPaper : PaperBase
    {
        private string sid = null;
        private string name = null;
        private string code = null;
        private DateTime effectiveBeginTime;
        private DateTime effectiveEndTime;
        /// <summary>
        /// Created empty by the constructor; its setter is public, so it can be swapped for a
        /// filled pool.
        /// </summary>
        private ItemPool itemPool = null;
        /// <summary>
        /// Created empty by the constructor; only a subclass can replace the map, while outside
        /// code can only use the instance it is given.
        /// </summary>
        private AttributeValueMap attrValues = null;

        /// <summary>
        /// 构造新的转换卷实例。
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="name"></param>
        /// <param name="code"></param>
        /// <param name="effectiveBeginTime"></param>
        /// <param name="effectiveEndTime"></param>
        public TransferPaper(string sid, string name, string code, DateTime effectiveBeginTime, DateTime effectiveEndTime)
        {
            this.SID = sid;
            this.Name = name;
            this.Code = code;
            this.EffectiveBeginTime = effectiveBeginTime;
            this.EffectiveEndTime = effectiveEndTime;
            
            this.ItemPool = new ItemPool();
            this.AttrValues = new AttributeValueMap();
        }

        /// <summary>
        /// 用特定的卷标识构造新的转换卷实例。
        /// </summary>
        /// <param name="sid"></param>
        public static TransferPaper MakeWithSID(string sid)
        {
            // Every field except the SID is left empty, so callers must fill in the name, code and
            // times themselves if they need them.
            return new TransferPaper(sid, string.Empty, string.Empty, DateTimeValue.Empty, DateTimeValue.Empty);
        }

        /// <summary>
        /// 获取或设置 SID（系统唯一标识）。
        /// </summary>
        public string SID
        {
            get
            {
                return this.sid;
            }
            set
            {
                this.sid = value;
            }
        }
        /// <summary>
        /// 获取或设置名称。
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        /// <summary>
        /// 获取或设置编码。
        /// </summary>
        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }
        /// <summary>
        /// 获取有效的开始时间。
        /// </summary>
        public DateTime EffectiveBeginTime
        {
            get
            {
                return this.effectiveBeginTime;
            }
            set
            {
                this.effectiveBeginTime = value;
            }
        }
        /// <summary>
        /// 获取有效的结束时间。
        /// </summary>
        public DateTime EffectiveEndTime
        {
            get
            {
                return this.effectiveEndTime;
            }
            set
            {
                this.effectiveEndTime = value;
            }
        }
        /// <summary>
        /// 获取或设置 题池。
        /// </summary>
        public ItemPool ItemPool
        {
            get
            {
                return this.itemPool;
            }
            set
            {
                this.itemPool = value;
            }
        }
        /// <summary>
        /// 获取或设置 属性值映射集合。
        /// </summary>
        public AttributeValueMap AttrValues
        {
            get
            {
                return this.attrValues;
            }
            protected set
            {
                this.attrValues = value;
            }
        }

        /// <summary>
        /// 获取标识。
        /// </summary>
        /// <returns></returns>
        public override string GetSID() { return this.SID; }
        /// <summary>
        /// 获取名称。
        /// </summary>
        /// <returns></returns>
        public override string GetName() { return this.Name; }
        /// <summary>
        /// 获取编码。
        /// </summary>
        /// <returns></returns>
        public override string GetCode() { return this.Code; }
        /// <summary>
        /// 获取有效的时间范围。
        /// </summary>
        /// <returns></returns>
        public override DateTimeRange GetEffectiveTimeRange()
        {
            // A new range is built on each call from the current begin and end times, so any later
            // change to either property is reflected.
            return DateTimeRange.Make(this.EffectiveBeginTime, this.EffectiveEndTime);
        }
        /// <summary>
        /// 获取题池中的全部题集合。
        /// </summary>
        /// <returns></returns>
        public override IItemCollection GetItems()
        {
            // Delegates to the pool, so the result depends on whatever ItemPool holds at call time
            // and throws if the pool was set to null.
            return this.ItemPool.GetAllItems();
        }
    }
}
