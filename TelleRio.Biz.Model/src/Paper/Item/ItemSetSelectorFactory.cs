/*
 * Builds item-set selectors from a family code. The static constructor registers the known
 * families keyed by TypeFullName and keeps one shared instance for families that need no
 * configuration. MakeFromString hands back that shared instance or creates a new one by reflection
 * from the family's assembly and type names, then loads it from the given string.
 */
namespace TelleRio.Biz.Model.Paper.Item
{
    using System;
    using System.Collections.Generic;
    using TelleRio.Support.Functions;

    public class ItemSetSelectorFactory
    {
        private static Dictionary<string, IItemSetSelector> _family_instance_coll; // family has no config. it is a immutable singleton.
        private static Dictionary<string, ItemSetSelectorFamily> _family_coll;

        static ItemSetSelectorFactory()
        {
            // init family config.
            _family_coll = new Dictionary<string, ItemSetSelectorFamily>();
            _family_coll.Add(RandItemSetSelector.Family.TypeFullName, RandItemSetSelector.Family);
            _family_coll.Add(IdentifierItemSetSelector.Family.TypeFullName, IdentifierItemSetSelector.Family);

            // init family instance
            _family_instance_coll = new Dictionary<string, IItemSetSelector>();
            _family_instance_coll.Add(RandItemSetSelector.Family.TypeFullName, new RandItemSetSelector());
        }
        public static IItemSetSelector MakeFromString(string familyCode, string s)
        {
            // An unregistered family code throws ArgumentException instead of returning null.
            if (!_family_coll.ContainsKey(familyCode))
            {
                throw new ArgumentException();
            }
            IItemSetSelector itemSetSelector = null; // 返回结果的初始化
            if (_family_instance_coll.ContainsKey(familyCode))
            { // family without config. it is a immutable singleton.
                // The shared instance is handed out as is, yet LoadFromString below still runs on
                // it for each call.
                itemSetSelector = _family_instance_coll[familyCode];
            }
            else // should create a new object using reflection.
            {
                ItemSetSelectorFamily family = _family_coll[familyCode];
                itemSetSelector = InstanceHelper.Create<IItemSetSelector>(family.TypeAssemblyName, family.TypeFullName);
            }
            itemSetSelector.LoadFromString(s);
            return itemSetSelector;
        }
        public static IItemSetSelector Make(ItemSetSelectorFamily family)
        {
            if (family == null)
            {
                return null;
            }
            // Passes a null string to LoadFromString; family.Code must equal a registered
            // TypeFullName, otherwise MakeFromString throws.
            return MakeFromString(family.Code, null);
        }
    }
}
