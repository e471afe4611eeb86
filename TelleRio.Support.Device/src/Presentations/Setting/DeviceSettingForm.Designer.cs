namespace TelleRio.Support.Device.Presentations.Setting
{
    public partial class DeviceSettingForm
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlSetting = new System.Windows.Forms.TabControl();
            this.tabPageVoice = new System.Windows.Forms.TabPage();
            this.tabPageMouse = new System.Windows.Forms.TabPage();
            this.tabPageKeyboard = new System.Windows.Forms.TabPage();
            this.tabPageScreen = new System.Windows.Forms.TabPage();
            this.tabPageMonitor = new System.Windows.Forms.TabPage();
            this.tabPageMicrophone = new System.Windows.Forms.TabPage();
            this.tabPageCamera = new System.Windows.Forms.TabPage();
            this.tabControlSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlSetting
            // 
            this.tabControlSetting.Controls.Add(this.tabPageVoice);
            this.tabControlSetting.Controls.Add(this.tabPageMouse);
            this.tabControlSetting.Controls.Add(this.tabPageKeyboard);
            this.tabControlSetting.Controls.Add(this.tabPageScreen);
            this.tabControlSetting.Controls.Add(this.tabPageMonitor);
            this.tabControlSetting.Controls.Add(this.tabPageMicrophone);
            this.tabControlSetting.Controls.Add(this.tabPageCamera);
            this.tabControlSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSetting.Location = new System.Drawing.Point(0, 0);
            this.tabControlSetting.Name = "tabControlSetting";
            this.tabControlSetting.SelectedIndex = 0;
            this.tabControlSetting.Size = new System.Drawing.Size(472, 346);
            this.tabControlSetting.TabIndex = 0;
            // 
            // tabPageVoice
            // 
            this.tabPageVoice.Location = new System.Drawing.Point(4, 22);
            this.tabPageVoice.Name = "tabPageVoice";
            this.tabPageVoice.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVoice.Size = new System.Drawing.Size(464, 320);
            this.tabPageVoice.TabIndex = 0;
            this.tabPageVoice.Text = "声音";
            this.tabPageVoice.UseVisualStyleBackColor = true;
            // 
            // tabPageMouse
            // 
            this.tabPageMouse.Location = new System.Drawing.Point(4, 22);
            this.tabPageMouse.Name = "tabPageMouse";
            this.tabPageMouse.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMouse.Size = new System.Drawing.Size(292, 222);
            this.tabPageMouse.TabIndex = 1;
            this.tabPageMouse.Text = "鼠标";
            this.tabPageMouse.UseVisualStyleBackColor = true;
            // 
            // tabPageKeyboard
            // 
            this.tabPageKeyboard.Location = new System.Drawing.Point(4, 22);
            this.tabPageKeyboard.Name = "tabPageKeyboard";
            this.tabPageKeyboard.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageKeyboard.Size = new System.Drawing.Size(464, 320);
            this.tabPageKeyboard.TabIndex = 2;
            this.tabPageKeyboard.Text = "键盘";
            this.tabPageKeyboard.UseVisualStyleBackColor = true;
            // 
            // tabPageScreen
            // 
            this.tabPageScreen.Location = new System.Drawing.Point(4, 22);
            this.tabPageScreen.Name = "tabPageScreen";
            this.tabPageScreen.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageScreen.Size = new System.Drawing.Size(464, 320);
            this.tabPageScreen.TabIndex = 3;
            this.tabPageScreen.Text = "屏幕";
            this.tabPageScreen.UseVisualStyleBackColor = true;
            // 
            // tabPageMonitor
            // 
            this.tabPageMonitor.Location = new System.Drawing.Point(4, 22);
            this.tabPageMonitor.Name = "tabPageMonitor";
            this.tabPageMonitor.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMonitor.Size = new System.Drawing.Size(464, 320);
            this.tabPageMonitor.TabIndex = 4;
            this.tabPageMonitor.Text = "显示器";
            this.tabPageMonitor.UseVisualStyleBackColor = true;
            // 
            // tabPageMicrophone
            // 
            this.tabPageMicrophone.Location = new System.Drawing.Point(4, 22);
            this.tabPageMicrophone.Name = "tabPageMicrophone";
            this.tabPageMicrophone.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMicrophone.Size = new System.Drawing.Size(464, 320);
            this.tabPageMicrophone.TabIndex = 5;
            this.tabPageMicrophone.Text = "麦克风";
            this.tabPageMicrophone.UseVisualStyleBackColor = true;
            // 
            // tabPageCamera
            // 
            this.tabPageCamera.Location = new System.Drawing.Point(4, 22);
            this.tabPageCamera.Name = "tabPageCamera";
            this.tabPageCamera.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCamera.Size = new System.Drawing.Size(464, 320);
            this.tabPageCamera.TabIndex = 6;
            this.tabPageCamera.Text = "摄像头";
            this.tabPageCamera.UseVisualStyleBackColor = true;
            // 
            // DeviceSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 346);
            this.Controls.Add(this.tabControlSetting);
            this.Name = "DeviceSettingForm";
            this.Text = "DeviceSettingForm";
            this.tabControlSetting.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
