/*
 * Supplies the CSS and script links and inline contents written into the head of every rendered
 * page.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.DisplayView.Html
{
    public interface IHtmlDisplayViewLinkResourceProvider
    {
        List<string> GetJsSources();
        List<string> GetJsContents();
        List<string> GetCssSources();
        List<string> GetCssContents();
    }
}
