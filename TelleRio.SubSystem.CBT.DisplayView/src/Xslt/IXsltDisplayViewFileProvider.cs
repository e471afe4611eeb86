/*
 * Maps item and page SIDs to the directories holding their template, include and data files, and
 * display view names to temporary output paths; callers join those directories with fixed file
 * names.
 */
namespace TelleRio.SubSystem.CBT.DisplayView.Xslt
{
    public interface IXsltDisplayViewFileProvider
    {
        string GetItemTemplateFileDirPath(string itemSID);
        string GetItemDataFileDirPath(string itemSID);
        string GetPageTemplateFileDirPath(string pageSID);
        string GetPageTemplateIncludeFileDirPath(string pageSID);
        string GetPageDataFileDirPath(string pageSID);
        string GetTempDisplayViewFilePath(string displayViewName);
        string GetTempAttrValDisplayViewFilePath(string displayViewName);
    }
}
