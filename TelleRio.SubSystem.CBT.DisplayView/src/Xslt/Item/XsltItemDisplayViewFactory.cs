/*
 * Creates XSLT item display views. One shared factory asks the item display view mapper in
 * XsltDisplayViewContext.Current which view families fit an item family, or an item family with a
 * view sequence. It then makes one view per family and attaches the view provider and, where
 * given, the item. Views are built by property setters only, so nothing here checks that a family
 * can render the item.
 */
using System.Collections.Generic;

using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Paper.DisplayView;

using TelleRio.SubSystem.CBT.Model.DisplayView;
using TelleRio.SubSystem.CBT.Model.DisplayView.Page;
using TelleRio.SubSystem.CBT.Model.DisplayView.Item;
using TelleRio.SubSystem.CBT.Model.DisplayView.Environment;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Item
{
    using Item = TelleRio.Biz.Model.Item.Item;

    public class XsltItemDisplayViewFactory : IItemDisplayViewFactory
    {
        /// <summary>
        /// Created on the first GetInstance call and shared afterwards.
        /// </summary>
        private static XsltItemDisplayViewFactory _instance = null;

        public static XsltItemDisplayViewFactory GetInstance()
        {
            if (_instance == null)
            {
                _instance = new XsltItemDisplayViewFactory();
            }

            return _instance;
        }

        private XsltItemDisplayViewFactory()
        {
        }

        protected IItemDisplayViewMapper GetItemDisplayViewMapper()
        {
            System.Diagnostics.Debug.Assert(XsltDisplayViewContext.Current.ItemDisplayViewMapper != null);
            return XsltDisplayViewContext.Current.ItemDisplayViewMapper;
        }

        protected IDisplayViewEnvironmentRedirector GetDisplayViewEnvironmentRedirector()
        {
            System.Diagnostics.Debug.Assert(XsltDisplayViewContext.Current.DisplayViewEnvironmentRedirector != null);
            return XsltDisplayViewContext.Current.DisplayViewEnvironmentRedirector;
        }

        #region IItemDisplayViewFactory Members

        /// <summary>
        /// This is the builder the other methods use. It sets the family and provider and leaves
        /// Item null, so the view's GetControl returns an empty string until an item is assigned.
        /// </summary>
        public IItemDisplayView MakeFromViewFamily(ItemDisplayViewFamily viewFamily, IDisplayViewProvider viewProvider)
        {
            XsltItemDisplayView itemView = new XsltItemDisplayView();
            itemView.ItemDisplayViewFamily = viewFamily;
            itemView.ViewProvider = viewProvider;
            return itemView;
        }

        /// <summary>
        /// Makes one view per family the mapper returns, in the mapper's order; an empty lookup
        /// gives an empty list.
        /// </summary>
        public List<IItemDisplayView> MakeFromFamily(ItemFamily family, IDisplayViewProvider viewProvider)
        {
            List<IItemDisplayView> result = new List<IItemDisplayView>();
            foreach (ItemDisplayViewFamily viewFamily in this.GetItemDisplayViewMapper().LookupItemDisplayViewFamiliesByItemFamily(family))
            {
                result.Add(this.MakeFromViewFamily(viewFamily, viewProvider));
            }
            return result;
        }

        public IItemDisplayView MakeFromItem(Item item, ItemDisplayViewFamily viewFamily, IDisplayViewProvider viewProvider)
        {
            IItemDisplayView view = this.MakeFromViewFamily(viewFamily, viewProvider);
            view.Item = item;
            return view;
        }

        /// <summary>
        /// Picks the family from the item's family and viewSeq. When the mapper has no match this
        /// returns null rather than throwing, so callers must check.
        /// </summary>
        public IItemDisplayView MakeFromItem(Item item, int viewSeq, IDisplayViewProvider viewProvider)
        {
            ItemDisplayViewFamily viewFamily = this.GetItemDisplayViewMapper().LookupItemDisplayViewFamilyByItemFamily(item.Family, viewSeq);
            if (viewFamily == null)
            {
                return null;
            }
            return MakeFromItem(item, viewFamily, viewProvider);
        }

        /// <summary>
        /// Works like MakeFromFamily and then assigns the same item to every view. For example, an
        /// item family mapped to two view families yields two views sharing one item.
        /// </summary>
        public List<IItemDisplayView> MakeFromItem(Item item, IDisplayViewProvider viewProvider)
        {
            List<IItemDisplayView> views = this.MakeFromFamily(item.Family, viewProvider);
            foreach (IItemDisplayView view in views)
            {
                view.Item = item;
            }
            return views;
        }
        #endregion

    }
}
