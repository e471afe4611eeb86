/*
 * The page of the device settings window that DeviceSettingForm docks into its keyboard tab.
 */
using System.Windows.Forms;

namespace TelleRio.Support.Device.Presentations.Setting.Keyboard
{
    public class KeyboardSettingView : UserControl
    {
    }
}
