/*
 * Loads the display data's text straight into the embedded browser as page markup, replacing the
 * current page without navigating to any address or file.
 */
using TelleRio.SubSystem.CBT.Model.DisplayView.Source;

namespace TelleRio.SubSystem.CBT.Presentation.WebKit.Testing.Display
{
    public class DOMWebKitBrowserTestingDisplayView : WebKitBrowserTestingDisplayView
    {
        public DOMWebKitBrowserTestingDisplayView()
        {
        }

        public override void SetDisplayData(DisplayViewDataBase displayData)
        {
            this.GetWebBrowser().DocumentText = displayData.GetText();
        }
    }
}
