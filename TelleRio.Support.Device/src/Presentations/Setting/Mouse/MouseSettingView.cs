/*
 * The page of the device settings window that DeviceSettingForm docks into its mouse tab.
 */
using System.Windows.Forms;

namespace TelleRio.Support.Device.Presentations.Setting.Mouse
{
    public class MouseSettingView : UserControl
    {
    }
}
