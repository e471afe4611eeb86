/*
 * Stand-in for DevExpress XtraTreeList and the XtraEditors repository items: a TreeList is a plain
 * details ListView, one row per appended node, one column per TreeListColumn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItem
    {
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
    }

    public class TreeListColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        public TreeListNode(object tag) { Tag = tag; }
        public object Tag { get; set; }
    }
}

namespace DevExpress.XtraTreeList
{
    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
    }

    public class TreeListNodes : List<TreeListNode>
    {
        internal ListView View;
        public new void Clear()
        {
            base.Clear();
            View.Items.Clear();
        }
    }

    public class TreeList : ListView, ISupportInitialize
    {
        public TreeList()
        {
            View = System.Windows.Forms.View.Details;
            FullRowSelect = true;
            Nodes.View = this;
        }

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public new TreeListNodes Nodes { get; } = new TreeListNodes();
        public List<DevExpress.XtraEditors.Repository.RepositoryItem> RepositoryItems { get; } = new List<DevExpress.XtraEditors.Repository.RepositoryItem>();

        public void BeginInit() { }

        public void EndInit()
        {
            foreach (TreeListColumn column in Columns)
            {
                // Every column gets a ListView column 200 wide, whatever its Visible and
                // VisibleIndex say, in Columns order; DevExpress shows only visible columns and
                // orders them by VisibleIndex.
                base.Columns.Add(column.Caption, 200);
            }
        }

        /// <summary>Adds a row with the given cell values; parentNode is ignored (one level).</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            TreeListNode node = new TreeListNode(tag);
            object[] values = nodeData as object[] ?? new object[] { nodeData };
            ListViewItem row = new ListViewItem(Convert.ToString(values.Length > 0 ? values[0] : null)) { Tag = node };
            for (int i = 1; i < values.Length; i++) row.SubItems.Add(Convert.ToString(values[i]));
            base.Items.Add(row);
            Nodes.Add(node);
            return node;
        }

        /// <summary>The node and column under a point of the control.</summary>
        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            TreeListHitInfo info = new TreeListHitInfo();
            ListViewHitTestInfo hit = HitTest(pt);
            if (hit.Item != null)
            {
                info.Node = hit.Item.Tag as TreeListNode;
                int index = hit.SubItem != null ? hit.Item.SubItems.IndexOf(hit.SubItem) : 0;
                if (index >= 0 && index < Columns.Count) info.Column = Columns[index];
            }
            return info;
        }
    }
}
