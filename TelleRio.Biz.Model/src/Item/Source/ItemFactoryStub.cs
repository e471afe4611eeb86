/*
 * Answers SID lookups by building a new Item that carries only the requested SID, without
 * consulting any store.
 */
using static TelleRio.Biz.Model.Item.ItemFamily;

namespace TelleRio.Biz.Model.Item.Source
{
    /// <summary>
    /// 题目工厂Stub
    /// </summary>
    public class ItemFactoryStub : IItemFactory, IItemSource
    {
        #region 构造函数 //////////////////////////////////////////

        /// <summary>
        /// 构造函数 
        /// </summary>
        public ItemFactoryStub()
        {
        }		
		#endregion /////////////////////////////////////////////////

        public Item GetItemBySID(string itemSID)
        {
             // Every call returns a fresh instance, so two lookups with the same SID give equal
             // SIDs but different objects.
             return new Model.Item.Item()
            {
                SID = itemSID
            };
        }
    }
}
