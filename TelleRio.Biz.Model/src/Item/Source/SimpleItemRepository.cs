/*
 * An in-memory item store keyed by each item's SID, used both as a repository and as an item
 * source. Single-SID lookups go through the dictionary indexer, so an unknown SID throws. The
 * batch lookup skips unknown SIDs instead. Family listings walk every stored item and keep one
 * family per code.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Item.Spec;

namespace TelleRio.Biz.Model.Item.Source
{
	public class SimpleItemRepository : Dictionary<string, Item>, IItemRepository, IItemSource
	{
		public SimpleItemRepository()
		{
		}

		public SimpleItemRepository(IEnumerable<Item> items)
		{
			foreach (Item current in items)
			{
				// Dictionary.Add throws if two items share a SID or a SID is null, so the
				// constructor fails partway through on such input.
				this.Add(current.SID, current);
			}
		}

		public Item FindItemBySID(string itemSID)
		{
			// The indexer throws KeyNotFoundException for an unknown SID rather than returning
			// null.
			return this[itemSID];
		}

		public Item FindItemBySID(string paperSID, string itemSID)
		{
            // The paper SID is ignored; items are keyed by item SID alone.
            return this.FindItemBySID(itemSID);
		}

		public List<Item> FindItemBySIDs(IdentifierList itemSIDs)
		{
			List<Item> list = new List<Item>();
			// Results follow the order of itemSIDs, and a SID listed twice adds the same item
			// twice.
			foreach (string current in itemSIDs)
			{
				if (this.ContainsKey(current))
				{
					list.Add(this[current]);
				}
			}
			return list;
		}

		public IList<ItemMark> FindItemMarkBySID(Item item)
		{
			return new List<ItemMark>(item.Mark);
		}

		public IList<ItemFamily> GetAllItemFamilies()
		{
			Dictionary<string, ItemFamily> dictionary = new Dictionary<string, ItemFamily>();
			foreach (Item current in this.Values)
			{
				// The first family seen for a code is kept, and later items whose family has the
				// same code are skipped.
				if (!dictionary.ContainsKey(current.Family.Code))
				{
					dictionary.Add(current.Family.Code, current.Family);
				}
			}
			return new List<ItemFamily>(dictionary.Values);
		}

		public IList<SubItemFamily> GetAllSubItemFamilies()
		{
			Dictionary<string, SubItemFamily> dictionary = new Dictionary<string, SubItemFamily>();
			foreach (Item current in this.Values)
			{
				foreach (SubItem current2 in current.SubItems)
				{
					if (!dictionary.ContainsKey(current2.Family.Code))
					{
						dictionary.Add(current2.Family.Code, current2.Family);
					}
				}
			}
			return new List<SubItemFamily>(dictionary.Values);
		}

        public Item GetItemBySID(string itemSID)
        {
            return this.FindItemBySID(itemSID);
        }
    }
}
