/*
 * Builds the device settings window. The designer code creates a tab control with seven tab pages,
 * and then the sound, mouse and keyboard setting views are created and docked into their tabs. The
 * window centers on its owner and stays above other windows.
 */
using System.Windows.Forms;
using TelleRio.Support.Device.Presentations.Setting.Keyboard;
using TelleRio.Support.Device.Presentations.Setting.Mouse;
using TelleRio.Support.Device.Presentations.Setting.Voice;

namespace TelleRio.Support.Device.Presentations.Setting
{
    public partial class DeviceSettingForm : Form
    {
        private TabControl tabControlSetting;
        private TabPage tabPageVoice;
        private TabPage tabPageMouse;
        private TabPage tabPageKeyboard;
        private TabPage tabPageScreen;
        private TabPage tabPageMonitor;
        private TabPage tabPageMicrophone;
        private TabPage tabPageCamera;

        private VoiceSettingView viewVoiceSetting;
        private MouseSettingView viewMouseSetting;
        private KeyboardSettingView viewKeyBoardSetting;


        public DeviceSettingForm()
        {
            // This must run first, because it creates the tab pages that the view factory methods
            // use as parents. If it ran later, those parents would still be null.
            InitializeComponent();

            Init();
        }

        private void Init()
        {
            this.Text = "设备参数设施";
            // CenterParent takes effect when the form is shown over an owner, as with ShowDialog.
            this.StartPosition = FormStartPosition.CenterParent;
            this.TopMost = true;
            this.viewVoiceSetting = CreateVoiceSettingView();
            this.viewMouseSetting = CreateMouseSettingView();
            this.viewKeyBoardSetting = CreateKeyboardSettingView();
        }

        private VoiceSettingView CreateVoiceSettingView()
        {
            VoiceSettingView view = new VoiceSettingView();
            // Assigning Parent adds the view to the tab page's controls. Dock Fill then sizes it
            // to the page's client area, so it follows the page when the window is resized.
            view.Parent = this.tabPageVoice;
            view.Dock = DockStyle.Fill;
            return view;
        }

        private MouseSettingView CreateMouseSettingView()
        {
            MouseSettingView view = new MouseSettingView();
            view.Parent = this.tabPageMouse;
            view.Dock = DockStyle.Fill;
            return view;
        }

        private KeyboardSettingView CreateKeyboardSettingView()
        {
            KeyboardSettingView view = new KeyboardSettingView();
            view.Parent = this.tabPageKeyboard;
            view.Dock = DockStyle.Fill;
            return view;
        }
    }
}
