namespace TALVEVEX.WELSAVIO.OE
{
    partial class OutlookUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.文件FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemClearDeleteBoxs = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReply = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReplyAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonForward = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReceive = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonContact = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeaderState = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAttach = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFrom = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSubject = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTime = new System.Windows.Forms.ColumnHeader();
            this.textBoxPreview = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件FToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // 文件FToolStripMenuItem
            // 
            this.文件FToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemNew,
            this.ToolStripMenuItemClearDeleteBoxs,
            this.ToolStripMenuItemExit});
            this.文件FToolStripMenuItem.Text = "文件(&F)";
            // 
            // ToolStripMenuItemNew
            // 
            this.ToolStripMenuItemNew.Text = "新建邮件(&N)";
            this.ToolStripMenuItemNew.Click += new System.EventHandler(this.toolStripButtonNew_Click);
            // 
            // ToolStripMenuItemClearDeleteBoxs
            // 
            this.ToolStripMenuItemClearDeleteBoxs.Text = "清空“已删除邮件”文件夹(&Y)";
            this.ToolStripMenuItemClearDeleteBoxs.Click += new System.EventHandler(this.ToolStripMenuItemClearDeleteBoxs_Click);
            // 
            // ToolStripMenuItemExit
            // 
            this.ToolStripMenuItemExit.Text = "退出(&X)";
            this.ToolStripMenuItemExit.Click += new System.EventHandler(this.ToolStripMenuItemExit_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonReply,
            this.toolStripButtonReplyAll,
            this.toolStripButtonForward,
            this.toolStripButtonDelete,
            this.toolStripButtonReceive,
            this.toolStripButtonContact});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.Image = global::TALVEVEX.WELSAVIO.OE.Properties.Resources.main05;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Text = "创建邮件";
            this.toolStripButtonNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripButtonNew_Click);
            // 
            // toolStripButtonReply
            // 
            this.toolStripButtonReply.Name = "toolStripButtonReply";
            this.toolStripButtonReply.Text = "答复";
            this.toolStripButtonReply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonReply.Click += new System.EventHandler(this.toolStripButtonReply_Click);
            // 
            // toolStripButtonReplyAll
            // 
            this.toolStripButtonReplyAll.Name = "toolStripButtonReplyAll";
            this.toolStripButtonReplyAll.Text = "全部答复";
            this.toolStripButtonReplyAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonReplyAll.Click += new System.EventHandler(this.toolStripButtonReplyAll_Click);
            // 
            // toolStripButtonForward
            // 
            this.toolStripButtonForward.Name = "toolStripButtonForward";
            this.toolStripButtonForward.Text = "转发";
            this.toolStripButtonForward.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonForward.Click += new System.EventHandler(this.toolStripButtonForward_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.Image = global::TALVEVEX.WELSAVIO.OE.Properties.Resources.main06;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Text = "删除";
            this.toolStripButtonDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // toolStripButtonReceive
            // 
            this.toolStripButtonReceive.Image = global::TALVEVEX.WELSAVIO.OE.Properties.Resources.main09;
            this.toolStripButtonReceive.Name = "toolStripButtonReceive";
            this.toolStripButtonReceive.Text = "发送/接收";
            this.toolStripButtonReceive.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonReceive.Click += new System.EventHandler(this.toolStripButtonReceive_Click);
            // 
            // toolStripButtonContact
            // 
            this.toolStripButtonContact.Image = global::TALVEVEX.WELSAVIO.OE.Properties.Resources.contact01;
            this.toolStripButtonContact.Name = "toolStripButtonContact";
            this.toolStripButtonContact.Text = "地址";
            this.toolStripButtonContact.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonContact.Click += new System.EventHandler(this.toolStripButtonContact_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(800, 480);
            this.splitContainer1.SplitterDistance = 180;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.listView1);
            this.splitContainer2.Panel2.Controls.Add(this.textBoxPreview);
            this.splitContainer2.Size = new System.Drawing.Size(616, 480);
            this.splitContainer2.SplitterDistance = 220;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderState,
            this.columnHeaderAttach,
            this.columnHeaderFrom,
            this.columnHeaderSubject,
            this.columnHeaderTime});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Name = "listView1";
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeaderState
            // 
            this.columnHeaderState.Text = "!";
            this.columnHeaderState.Width = 24;
            // 
            // columnHeaderAttach
            // 
            this.columnHeaderAttach.Text = "@";
            this.columnHeaderAttach.Width = 24;
            // 
            // columnHeaderFrom
            // 
            this.columnHeaderFrom.Text = "发件人";
            this.columnHeaderFrom.Width = 150;
            // 
            // columnHeaderSubject
            // 
            this.columnHeaderSubject.Text = "主题";
            this.columnHeaderSubject.Width = 250;
            // 
            // columnHeaderTime
            // 
            this.columnHeaderTime.Text = "接收时间";
            this.columnHeaderTime.Width = 140;
            // 
            // textBoxPreview
            // 
            this.textBoxPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxPreview.Multiline = true;
            this.textBoxPreview.Name = "textBoxPreview";
            this.textBoxPreview.ReadOnly = true;
            this.textBoxPreview.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // OutlookUI
            // 
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "OutlookUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "收件箱 - Outlook Express";
            this.Load += new System.EventHandler(this.OutlookUI_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 文件FToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemNew;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemClearDeleteBoxs;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemExit;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonReply;
        private System.Windows.Forms.ToolStripButton toolStripButtonReplyAll;
        private System.Windows.Forms.ToolStripButton toolStripButtonForward;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.ToolStripButton toolStripButtonReceive;
        private System.Windows.Forms.ToolStripButton toolStripButtonContact;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeaderState;
        private System.Windows.Forms.ColumnHeader columnHeaderAttach;
        private System.Windows.Forms.ColumnHeader columnHeaderFrom;
        private System.Windows.Forms.ColumnHeader columnHeaderSubject;
        private System.Windows.Forms.ColumnHeader columnHeaderTime;
        private System.Windows.Forms.TextBox textBoxPreview;
    }
}
