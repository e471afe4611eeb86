namespace TALVEVEX.WELSAVIO.OE
{
    partial class ContactUI
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.MenuStrip menuStrip1;
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("主标识联系人");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactUI));
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNewGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemSeeAttribute = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDeleteContact = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.导入IToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.通讯录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.通讯簿ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.打印PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.查找FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.移动到文件夹ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemClearDeleteBoxs = new System.Windows.Forms.ToolStripMenuItem();
            this.查看CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.当前视图ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.排序方式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.列ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.文本大小ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.编码DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.上一封邮件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.转到文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.下一个ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.刷新RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.工具TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.账户ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.选项ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.目录和索引ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.自述文件RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.mircrosoft网站ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.关于MicrosoftOutlookExpressAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonCreateEmail = new System.Windows.Forms.ToolStripSplitButton();
            this.ToolStripMenuItemNewContact = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAttribute = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonReceive = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.编辑EToolStripMenuItem,
            this.查看CToolStripMenuItem,
            this.工具TToolStripMenuItem,
            this.帮助HToolStripMenuItem});
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            menuStrip1.Size = new System.Drawing.Size(758, 25);
            menuStrip1.TabIndex = 1;
            menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemNew,
            this.toolStripMenuItemNewGroup,
            this.toolStripSeparator4,
            this.ToolStripMenuItemSeeAttribute,
            this.ToolStripMenuItemDeleteContact,
            this.toolStripSeparator6,
            this.toolStripSeparator7,
            this.导入IToolStripMenuItem,
            this.导出EToolStripMenuItem,
            this.toolStripSeparator8,
            this.打印PToolStripMenuItem,
            this.toolStripSeparator10,
            this.ToolStripMenuItemLogout});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(58, 21);
            this.toolStripMenuItem1.Text = "文件(&F)";
            // 
            // ToolStripMenuItemNew
            // 
            this.ToolStripMenuItemNew.Name = "ToolStripMenuItemNew";
            this.ToolStripMenuItemNew.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.ToolStripMenuItemNew.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItemNew.Text = "新建联系人(&C)...";
            this.ToolStripMenuItemNew.Click += new System.EventHandler(this.ToolStripMenuItemNew_Click);
            // 
            // toolStripMenuItemNewGroup
            // 
            this.toolStripMenuItemNewGroup.Name = "toolStripMenuItemNewGroup";
            this.toolStripMenuItemNewGroup.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G;
            this.toolStripMenuItemNewGroup.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemNewGroup.Text = "新建组(&G)...";
            this.toolStripMenuItemNewGroup.Click += new System.EventHandler(this.toolStripMenuItemNewGroup_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(205, 6);
            // 
            // ToolStripMenuItemSeeAttribute
            // 
            this.ToolStripMenuItemSeeAttribute.Name = "ToolStripMenuItemSeeAttribute";
            this.ToolStripMenuItemSeeAttribute.ShortcutKeyDisplayString = "Alt+Enter";
            this.ToolStripMenuItemSeeAttribute.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Enter;
            this.ToolStripMenuItemSeeAttribute.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItemSeeAttribute.Text = "属性(&R)";
            this.ToolStripMenuItemSeeAttribute.Click += new System.EventHandler(this.ToolStripMenuItemSeeAttribute_Click);
            // 
            // ToolStripMenuItemDeleteContact
            // 
            this.ToolStripMenuItemDeleteContact.Name = "ToolStripMenuItemDeleteContact";
            this.ToolStripMenuItemDeleteContact.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItemDeleteContact.Text = "删除(&D)...";
            this.ToolStripMenuItemDeleteContact.Click += new System.EventHandler(this.ToolStripMenuItemDeleteContact_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(205, 6);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(205, 6);
            // 
            // 导入IToolStripMenuItem
            // 
            this.导入IToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.通讯录ToolStripMenuItem});
            this.导入IToolStripMenuItem.Name = "导入IToolStripMenuItem";
            this.导入IToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.导入IToolStripMenuItem.Text = "导入(&I)";
            // 
            // 通讯录ToolStripMenuItem
            // 
            this.通讯录ToolStripMenuItem.Name = "通讯录ToolStripMenuItem";
            this.通讯录ToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.通讯录ToolStripMenuItem.Text = "通讯簿(&A)...";
            // 
            // 导出EToolStripMenuItem
            // 
            this.导出EToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.通讯簿ToolStripMenuItem});
            this.导出EToolStripMenuItem.Name = "导出EToolStripMenuItem";
            this.导出EToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.导出EToolStripMenuItem.Text = "导出(&E)";
            // 
            // 通讯簿ToolStripMenuItem
            // 
            this.通讯簿ToolStripMenuItem.Name = "通讯簿ToolStripMenuItem";
            this.通讯簿ToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.通讯簿ToolStripMenuItem.Text = "通讯簿(&A)...";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(205, 6);
            // 
            // 打印PToolStripMenuItem
            // 
            this.打印PToolStripMenuItem.Name = "打印PToolStripMenuItem";
            this.打印PToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
            this.打印PToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.打印PToolStripMenuItem.Text = "打印(&P)...";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(205, 6);
            // 
            // ToolStripMenuItemLogout
            // 
            this.ToolStripMenuItemLogout.Name = "ToolStripMenuItemLogout";
            this.ToolStripMenuItemLogout.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItemLogout.Text = "退出(&X)";
            this.ToolStripMenuItemLogout.Click += new System.EventHandler(this.ToolStripMenuItemLogout_Click);
            // 
            // 编辑EToolStripMenuItem
            // 
            this.编辑EToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemCopy,
            this.ToolStripMenuItemSelectAll,
            this.toolStripSeparator13,
            this.查找FToolStripMenuItem,
            this.toolStripSeparator14,
            this.移动到文件夹ToolStripMenuItem,
            this.toolStripSeparator16,
            this.ToolStripMenuItemClearDeleteBoxs});
            this.编辑EToolStripMenuItem.Name = "编辑EToolStripMenuItem";
            this.编辑EToolStripMenuItem.Size = new System.Drawing.Size(59, 21);
            this.编辑EToolStripMenuItem.Text = "编辑(&E)";
            // 
            // ToolStripMenuItemCopy
            // 
            this.ToolStripMenuItemCopy.Name = "ToolStripMenuItemCopy";
            this.ToolStripMenuItemCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.ToolStripMenuItemCopy.Size = new System.Drawing.Size(181, 22);
            this.ToolStripMenuItemCopy.Text = "复制(&C)";
            // 
            // ToolStripMenuItemSelectAll
            // 
            this.ToolStripMenuItemSelectAll.Enabled = false;
            this.ToolStripMenuItemSelectAll.Name = "ToolStripMenuItemSelectAll";
            this.ToolStripMenuItemSelectAll.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.ToolStripMenuItemSelectAll.Size = new System.Drawing.Size(181, 22);
            this.ToolStripMenuItemSelectAll.Text = "粘贴(&P)";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(178, 6);
            // 
            // 查找FToolStripMenuItem
            // 
            this.查找FToolStripMenuItem.Name = "查找FToolStripMenuItem";
            this.查找FToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
            this.查找FToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.查找FToolStripMenuItem.Text = "全选(&A)";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(178, 6);
            // 
            // 移动到文件夹ToolStripMenuItem
            // 
            this.移动到文件夹ToolStripMenuItem.Name = "移动到文件夹ToolStripMenuItem";
            this.移动到文件夹ToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.移动到文件夹ToolStripMenuItem.Text = "配置文件(&R)...";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(178, 6);
            // 
            // ToolStripMenuItemClearDeleteBoxs
            // 
            this.ToolStripMenuItemClearDeleteBoxs.Name = "ToolStripMenuItemClearDeleteBoxs";
            this.ToolStripMenuItemClearDeleteBoxs.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
            this.ToolStripMenuItemClearDeleteBoxs.Size = new System.Drawing.Size(181, 22);
            this.ToolStripMenuItemClearDeleteBoxs.Text = "查找用户(&F)";
            // 
            // 查看CToolStripMenuItem
            // 
            this.查看CToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.当前视图ToolStripMenuItem,
            this.排序方式ToolStripMenuItem,
            this.列ToolStripMenuItem,
            this.toolStripSeparator20,
            this.文本大小ToolStripMenuItem,
            this.编码DToolStripMenuItem,
            this.toolStripSeparator22,
            this.上一封邮件ToolStripMenuItem,
            this.转到文件ToolStripMenuItem,
            this.toolStripSeparator21,
            this.下一个ToolStripMenuItem,
            this.toolStripSeparator23,
            this.刷新RToolStripMenuItem});
            this.查看CToolStripMenuItem.Name = "查看CToolStripMenuItem";
            this.查看CToolStripMenuItem.Size = new System.Drawing.Size(60, 21);
            this.查看CToolStripMenuItem.Text = "查看(&V)";
            // 
            // 当前视图ToolStripMenuItem
            // 
            this.当前视图ToolStripMenuItem.Name = "当前视图ToolStripMenuItem";
            this.当前视图ToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.当前视图ToolStripMenuItem.Text = "工具栏(&T)";
            // 
            // 排序方式ToolStripMenuItem
            // 
            this.排序方式ToolStripMenuItem.Name = "排序方式ToolStripMenuItem";
            this.排序方式ToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.排序方式ToolStripMenuItem.Text = "状态栏(&S)";
            // 
            // 列ToolStripMenuItem
            // 
            this.列ToolStripMenuItem.Name = "列ToolStripMenuItem";
            this.列ToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.列ToolStripMenuItem.Text = "文件夹和组(&O)...";
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(182, 6);
            // 
            // 文本大小ToolStripMenuItem
            // 
            this.文本大小ToolStripMenuItem.Name = "文本大小ToolStripMenuItem";
            this.文本大小ToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.文本大小ToolStripMenuItem.Text = "大图标(&G)";
            // 
            // 编码DToolStripMenuItem
            // 
            this.编码DToolStripMenuItem.Name = "编码DToolStripMenuItem";
            this.编码DToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.编码DToolStripMenuItem.Text = "小图标(&M)";
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(182, 6);
            // 
            // 上一封邮件ToolStripMenuItem
            // 
            this.上一封邮件ToolStripMenuItem.Name = "上一封邮件ToolStripMenuItem";
            this.上一封邮件ToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.上一封邮件ToolStripMenuItem.Text = "详细信息(&D)";
            // 
            // 转到文件ToolStripMenuItem
            // 
            this.转到文件ToolStripMenuItem.Name = "转到文件ToolStripMenuItem";
            this.转到文件ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T;
            this.转到文件ToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.转到文件ToolStripMenuItem.Text = "转到文件(&G)";
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(182, 6);
            // 
            // 下一个ToolStripMenuItem
            // 
            this.下一个ToolStripMenuItem.Name = "下一个ToolStripMenuItem";
            this.下一个ToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.下一个ToolStripMenuItem.Text = "排序方式(&B)";
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(182, 6);
            // 
            // 刷新RToolStripMenuItem
            // 
            this.刷新RToolStripMenuItem.Name = "刷新RToolStripMenuItem";
            this.刷新RToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.刷新RToolStripMenuItem.Text = "刷新(&R)";
            // 
            // 工具TToolStripMenuItem
            // 
            this.工具TToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.账户ToolStripMenuItem,
            this.选项ToolStripMenuItem});
            this.工具TToolStripMenuItem.Name = "工具TToolStripMenuItem";
            this.工具TToolStripMenuItem.Size = new System.Drawing.Size(59, 21);
            this.工具TToolStripMenuItem.Text = "工具(&T)";
            // 
            // 账户ToolStripMenuItem
            // 
            this.账户ToolStripMenuItem.Name = "账户ToolStripMenuItem";
            this.账户ToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.账户ToolStripMenuItem.Text = "账户(&A)";
            // 
            // 选项ToolStripMenuItem
            // 
            this.选项ToolStripMenuItem.Name = "选项ToolStripMenuItem";
            this.选项ToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.选项ToolStripMenuItem.Text = "操作(&I)";
            // 
            // 帮助HToolStripMenuItem
            // 
            this.帮助HToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.目录和索引ToolStripMenuItem,
            this.自述文件RToolStripMenuItem,
            this.toolStripSeparator28,
            this.mircrosoft网站ToolStripMenuItem,
            this.toolStripSeparator29,
            this.关于MicrosoftOutlookExpressAToolStripMenuItem});
            this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
            this.帮助HToolStripMenuItem.Size = new System.Drawing.Size(61, 21);
            this.帮助HToolStripMenuItem.Text = "帮助(&H)";
            // 
            // 目录和索引ToolStripMenuItem
            // 
            this.目录和索引ToolStripMenuItem.Name = "目录和索引ToolStripMenuItem";
            this.目录和索引ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.目录和索引ToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.目录和索引ToolStripMenuItem.Text = "目录和索引(&C)";
            // 
            // 自述文件RToolStripMenuItem
            // 
            this.自述文件RToolStripMenuItem.Name = "自述文件RToolStripMenuItem";
            this.自述文件RToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.自述文件RToolStripMenuItem.Text = "自述文件(&R)";
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new System.Drawing.Size(269, 6);
            // 
            // mircrosoft网站ToolStripMenuItem
            // 
            this.mircrosoft网站ToolStripMenuItem.Name = "mircrosoft网站ToolStripMenuItem";
            this.mircrosoft网站ToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.mircrosoft网站ToolStripMenuItem.Text = "Mircrosoft网站(&W)";
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            this.toolStripSeparator29.Size = new System.Drawing.Size(269, 6);
            // 
            // 关于MicrosoftOutlookExpressAToolStripMenuItem
            // 
            this.关于MicrosoftOutlookExpressAToolStripMenuItem.Name = "关于MicrosoftOutlookExpressAToolStripMenuItem";
            this.关于MicrosoftOutlookExpressAToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.关于MicrosoftOutlookExpressAToolStripMenuItem.Text = "关于Microsoft Outlook Express(&A)";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCreateEmail,
            this.toolStripSeparator1,
            this.toolStripButtonAttribute,
            this.toolStripButtonDelete,
            this.toolStripSeparator2,
            this.toolStripButtonReceive,
            this.toolStripSeparator3,
            this.toolStripButton1,
            this.toolStripButton8});
            this.toolStrip1.Location = new System.Drawing.Point(0, 25);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(758, 51);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonCreateEmail
            // 
            this.toolStripButtonCreateEmail.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemNewContact,
            this.ToolStripMenuItemGroup});
            this.toolStripButtonCreateEmail.Image = global::TALVEVEX.WELSAVIO.OE.Properties.Resources.contact03;
            this.toolStripButtonCreateEmail.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonCreateEmail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCreateEmail.Name = "toolStripButtonCreateEmail";
            this.toolStripButtonCreateEmail.Size = new System.Drawing.Size(65, 48);
            this.toolStripButtonCreateEmail.Text = " 新建 ";
            this.toolStripButtonCreateEmail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripMenuItemNewContact
            // 
            this.ToolStripMenuItemNewContact.Name = "ToolStripMenuItemNewContact";
            this.ToolStripMenuItemNewContact.Size = new System.Drawing.Size(165, 22);
            this.ToolStripMenuItemNewContact.Text = "新建联系人(&C)";
            this.ToolStripMenuItemNewContact.Click += new System.EventHandler(this.ToolStripMenuItemNewContact_Click);
            // 
            // ToolStripMenuItemGroup
            // 
            this.ToolStripMenuItemGroup.Name = "ToolStripMenuItemGroup";
            this.ToolStripMenuItemGroup.Size = new System.Drawing.Size(165, 22);
            this.ToolStripMenuItemGroup.Text = "新建组(&G)";
            this.ToolStripMenuItemGroup.Click += new System.EventHandler(this.ToolStripMenuItemGroup_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 51);
            // 
            // toolStripButtonAttribute
            // 
            this.toolStripButtonAttribute.Enabled = false;
            this.toolStripButtonAttribute.Image = global::TALVEVEX.WELSAVIO.OE.Properties.Resources.contact02;
            this.toolStripButtonAttribute.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonAttribute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAttribute.Name = "toolStripButtonAttribute";
            this.toolStripButtonAttribute.Size = new System.Drawing.Size(39, 48);
            this.toolStripButtonAttribute.Text = "属性";
            this.toolStripButtonAttribute.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonAttribute.Click += new System.EventHandler(this.toolStripButtonAttribute_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.Enabled = false;
            this.toolStripButtonDelete.Image = global::TALVEVEX.WELSAVIO.OE.Properties.Resources.main06;
            this.toolStripButtonDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(67, 48);
            this.toolStripButtonDelete.Text = "  删除  ";
            this.toolStripButtonDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 51);
            // 
            // toolStripButtonReceive
            // 
            this.toolStripButtonReceive.Image = global::TALVEVEX.WELSAVIO.OE.Properties.Resources.main09;
            this.toolStripButtonReceive.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonReceive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonReceive.Name = "toolStripButtonReceive";
            this.toolStripButtonReceive.Size = new System.Drawing.Size(53, 48);
            this.toolStripButtonReceive.Text = " 查找 ";
            this.toolStripButtonReceive.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonReceive.ToolTipText = "查找";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 51);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::TALVEVEX.WELSAVIO.OE.Properties.Resources.main05;
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(67, 48);
            this.toolStripButton1.Text = "  打印  ";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.Image = global::TALVEVEX.WELSAVIO.OE.Properties.Resources.contact01;
            this.toolStripButton8.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Size = new System.Drawing.Size(67, 48);
            this.toolStripButton8.Text = "  操作  ";
            this.toolStripButton8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 76);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new System.Drawing.Size(758, 383);
            this.splitContainer1.SplitterDistance = 220;
            this.splitContainer1.TabIndex = 3;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 3;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "主标识联系人";
            treeNode1.Text = "主标识联系人";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(220, 383);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.Click += new System.EventHandler(this.treeView1_Click);
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            this.treeView1.Leave += new System.EventHandler(this.treeView1_Leave);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "xiao01.png");
            this.imageList1.Images.SetKeyName(1, "xiao02.png");
            this.imageList1.Images.SetKeyName(2, "xiao03.png");
            this.imageList1.Images.SetKeyName(3, "xiao04.png");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.listView1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 37);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(534, 346);
            this.panel2.TabIndex = 1;
            // 
            // listView1
            // 
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(534, 346);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.Leave += new System.EventHandler(this.listView1_Leave);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(534, 37);
            this.panel1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(158, 8);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(181, 21);
            this.textBox1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "键入姓名或从列表中获取：";
            // 
            // ContactUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 459);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ContactUI";
            this.Text = "通讯簿";
            this.Load += new System.EventHandler(this.ContactUI_Load);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemNew;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDeleteContact;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem 导入IToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 通讯录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出EToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 通讯簿ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem 打印PToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSeeAttribute;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemLogout;
        private System.Windows.Forms.ToolStripMenuItem 编辑EToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSelectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem 查找FToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem 移动到文件夹ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemClearDeleteBoxs;
        private System.Windows.Forms.ToolStripMenuItem 查看CToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 当前视图ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 排序方式ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 列ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem 文本大小ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 编码DToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem 上一封邮件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 下一个ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 转到文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripMenuItem 刷新RToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 工具TToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 账户ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 选项ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助HToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 目录和索引ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 自述文件RToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
        private System.Windows.Forms.ToolStripMenuItem mircrosoft网站ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
        private System.Windows.Forms.ToolStripMenuItem 关于MicrosoftOutlookExpressAToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonAttribute;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonReceive;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripSplitButton toolStripButtonCreateEmail;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemNewContact;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemGroup;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNewGroup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    }
}
