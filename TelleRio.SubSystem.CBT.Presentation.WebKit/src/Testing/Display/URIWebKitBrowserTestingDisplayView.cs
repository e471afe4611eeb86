/*
 * Shows the display data's text in the embedded browser, treating it as a web address or as a
 * local document path.
 */
using System;
using TelleRio.SubSystem.CBT.Model.DisplayView.Source;

namespace TelleRio.SubSystem.CBT.Presentation.WebKit.Testing.Display
{
    public class URIWebKitBrowserTestingDisplayView : WebKitBrowserTestingDisplayView
    {
        public URIWebKitBrowserTestingDisplayView()
        {
            
        }

        public override void SetDisplayData(DisplayViewDataBase displayData)
        {
            string text = displayData.GetText();
            if (text.StartsWith("http") || text.StartsWith("www"))
            {
                this.GetWebBrowser().Navigate(text);
            }
            else
            {
                this.GetWebBrowser().OpenDocument(text);
            }
        }
    }
}
