namespace TALVEVEX.WELSAVIO.OE
{
    partial class ReadEmailUI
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonReply = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReplyAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonForward = new System.Windows.Forms.ToolStripButton();
            this.textBoxHeader = new System.Windows.Forms.TextBox();
            this.buttonAttach = new System.Windows.Forms.Button();
            this.textBoxContent = new System.Windows.Forms.TextBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonReply,
            this.toolStripButtonReplyAll,
            this.toolStripButtonForward});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButtonReply
            // 
            this.toolStripButtonReply.Name = "toolStripButtonReply";
            this.toolStripButtonReply.Text = "答复";
            this.toolStripButtonReply.Click += new System.EventHandler(this.toolStripButtonReply_Click);
            // 
            // toolStripButtonReplyAll
            // 
            this.toolStripButtonReplyAll.Name = "toolStripButtonReplyAll";
            this.toolStripButtonReplyAll.Text = "全部答复";
            this.toolStripButtonReplyAll.Click += new System.EventHandler(this.toolStripButtonReplyAll_Click);
            // 
            // toolStripButtonForward
            // 
            this.toolStripButtonForward.Name = "toolStripButtonForward";
            this.toolStripButtonForward.Text = "转发";
            this.toolStripButtonForward.Click += new System.EventHandler(this.toolStripButtonForward_Click);
            // 
            // textBoxHeader
            // 
            this.textBoxHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxHeader.Multiline = true;
            this.textBoxHeader.Name = "textBoxHeader";
            this.textBoxHeader.ReadOnly = true;
            this.textBoxHeader.Size = new System.Drawing.Size(600, 80);
            // 
            // buttonAttach
            // 
            this.buttonAttach.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonAttach.Name = "buttonAttach";
            this.buttonAttach.Size = new System.Drawing.Size(600, 24);
            this.buttonAttach.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAttach.Click += new System.EventHandler(this.buttonAttach_Click);
            // 
            // textBoxContent
            // 
            this.textBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxContent.Multiline = true;
            this.textBoxContent.Name = "textBoxContent";
            this.textBoxContent.ReadOnly = true;
            this.textBoxContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // ReadEmailUI
            // 
            this.ClientSize = new System.Drawing.Size(600, 420);
            this.Controls.Add(this.textBoxContent);
            this.Controls.Add(this.buttonAttach);
            this.Controls.Add(this.textBoxHeader);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ReadEmailUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonReply;
        private System.Windows.Forms.ToolStripButton toolStripButtonReplyAll;
        private System.Windows.Forms.ToolStripButton toolStripButtonForward;
        private System.Windows.Forms.TextBox textBoxHeader;
        private System.Windows.Forms.Button buttonAttach;
        private System.Windows.Forms.TextBox textBoxContent;
    }
}
