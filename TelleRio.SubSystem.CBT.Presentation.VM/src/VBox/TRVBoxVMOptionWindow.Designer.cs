using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace TelleRio.SubSystem.CBT.Presentation.VM.VBox
{
    public partial class TRVBoxVMOptionWindow
    {
        private Button btnVMStart;
        private Button btnVMStop;

        #region Windows 窗体设计器生成的代码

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

        private void InitializeComponent()
        {
            this.btnVMStart = new System.Windows.Forms.Button();
            this.btnVMStop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnVMStart
            // 
            this.btnVMStart.Location = new System.Drawing.Point(56, 38);
            this.btnVMStart.Name = "btnVMStart";
            this.btnVMStart.Size = new System.Drawing.Size(75, 23);
            this.btnVMStart.TabIndex = 0;
            this.btnVMStart.Text = "启动虚拟机";
            this.btnVMStart.UseVisualStyleBackColor = true;
            // 
            // btnVMStop
            // 
            this.btnVMStop.Location = new System.Drawing.Point(56, 78);
            this.btnVMStop.Name = "btnVMStop";
            this.btnVMStop.Size = new System.Drawing.Size(75, 23);
            this.btnVMStop.TabIndex = 1;
            this.btnVMStop.Text = "终止虚拟机";
            this.btnVMStop.UseVisualStyleBackColor = true;
            // 
            // TRVBoxVMOptionWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(226, 187);
            this.Controls.Add(this.btnVMStop);
            this.Controls.Add(this.btnVMStart);
            this.Name = "TRVBoxVMOptionWindow";
            this.Text = "TRVBoxVMOptionWindow";
            this.ResumeLayout(false);

        }

        private IContainer components = null;
        #endregion
    }
}
