namespace TALVEVEX.WELSAVIO.OE
{
    partial class WriteEmailUI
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
            this.toolStripButtonSend = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTo = new System.Windows.Forms.Label();
            this.textBoxTo = new System.Windows.Forms.TextBox();
            this.labelCc = new System.Windows.Forms.Label();
            this.textBoxCc = new System.Windows.Forms.TextBox();
            this.labelSubject = new System.Windows.Forms.Label();
            this.textBoxSubject = new System.Windows.Forms.TextBox();
            this.buttonAttach = new System.Windows.Forms.Button();
            this.textBoxAttach = new System.Windows.Forms.TextBox();
            this.textBoxContent = new System.Windows.Forms.TextBox();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSend});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButtonSend
            // 
            this.toolStripButtonSend.Name = "toolStripButtonSend";
            this.toolStripButtonSend.Text = "发送";
            this.toolStripButtonSend.Click += new System.EventHandler(this.toolStripButtonSend_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTo);
            this.panel1.Controls.Add(this.textBoxTo);
            this.panel1.Controls.Add(this.labelCc);
            this.panel1.Controls.Add(this.textBoxCc);
            this.panel1.Controls.Add(this.labelSubject);
            this.panel1.Controls.Add(this.textBoxSubject);
            this.panel1.Controls.Add(this.buttonAttach);
            this.panel1.Controls.Add(this.textBoxAttach);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Size = new System.Drawing.Size(640, 112);
            // 
            // labelTo
            // 
            this.labelTo.Location = new System.Drawing.Point(8, 10);
            this.labelTo.Size = new System.Drawing.Size(70, 20);
            this.labelTo.Text = "收件人:";
            // 
            // textBoxTo
            // 
            this.textBoxTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxTo.Location = new System.Drawing.Point(80, 8);
            this.textBoxTo.Name = "textBoxTo";
            this.textBoxTo.Size = new System.Drawing.Size(550, 21);
            // 
            // labelCc
            // 
            this.labelCc.Location = new System.Drawing.Point(8, 36);
            this.labelCc.Size = new System.Drawing.Size(70, 20);
            this.labelCc.Text = "抄送:";
            // 
            // textBoxCc
            // 
            this.textBoxCc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxCc.Location = new System.Drawing.Point(80, 34);
            this.textBoxCc.Name = "textBoxCc";
            this.textBoxCc.Size = new System.Drawing.Size(550, 21);
            // 
            // labelSubject
            // 
            this.labelSubject.Location = new System.Drawing.Point(8, 62);
            this.labelSubject.Size = new System.Drawing.Size(70, 20);
            this.labelSubject.Text = "主题:";
            // 
            // textBoxSubject
            // 
            this.textBoxSubject.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxSubject.Location = new System.Drawing.Point(80, 60);
            this.textBoxSubject.Name = "textBoxSubject";
            this.textBoxSubject.Size = new System.Drawing.Size(550, 21);
            // 
            // buttonAttach
            // 
            this.buttonAttach.Location = new System.Drawing.Point(8, 85);
            this.buttonAttach.Name = "buttonAttach";
            this.buttonAttach.Size = new System.Drawing.Size(66, 23);
            this.buttonAttach.Text = "附件...";
            this.buttonAttach.Click += new System.EventHandler(this.buttonAttach_Click);
            // 
            // textBoxAttach
            // 
            this.textBoxAttach.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxAttach.Location = new System.Drawing.Point(80, 86);
            this.textBoxAttach.Name = "textBoxAttach";
            this.textBoxAttach.Size = new System.Drawing.Size(550, 21);
            // 
            // textBoxContent
            // 
            this.textBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxContent.Multiline = true;
            this.textBoxContent.Name = "textBoxContent";
            this.textBoxContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // WriteEmailUI
            // 
            this.ClientSize = new System.Drawing.Size(640, 440);
            this.Controls.Add(this.textBoxContent);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "WriteEmailUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新邮件";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSend;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.TextBox textBoxTo;
        private System.Windows.Forms.Label labelCc;
        private System.Windows.Forms.TextBox textBoxCc;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.TextBox textBoxSubject;
        private System.Windows.Forms.Button buttonAttach;
        private System.Windows.Forms.TextBox textBoxAttach;
        private System.Windows.Forms.TextBox textBoxContent;
    }
}
