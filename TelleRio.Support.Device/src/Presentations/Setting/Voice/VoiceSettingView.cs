/*
 * The page of the device settings window that DeviceSettingForm docks into its voice tab.
 */
using System.Windows.Forms;

namespace TelleRio.Support.Device.Presentations.Setting.Voice
{
    public class VoiceSettingView : UserControl
    {
    }
}
