/*
 * Maps a page family to the display view family that shows it. XsltPageDisplayViewFactory reads
 * the mapper from XsltDisplayViewContext.
 */
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.DisplayView;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt
{
    public interface IPageDisplayViewMapper
    {
        PageDisplayViewFamily LookupPageDisplayViewFamilyByPageFamily(PageFamily pageFamily);
    }
}
