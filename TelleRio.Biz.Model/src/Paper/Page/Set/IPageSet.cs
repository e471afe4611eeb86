using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Page.Set
{
    /// <summary>
    /// 有序的页面集合，可按标识或索引访问并前后导航。
    /// </summary>
    public interface IPageSet
    {
        int GetPageCount();
        IdentifierList GetPageSIDs();
        int GetIndexByPageSID(string pageSID);
        PageBase GetPageBySID(string pageSID);
        PageBase GetPageByIndex(int index);

        PageBase GetNextPage(PageBase page);
        PageBase GetNextPage(string pageSID);
        PageBase GetPriorPage(PageBase page);
        PageBase GetPriorPage(string pageSID);

        bool IsFirstPage(PageBase page);
        bool IsFirstPage(string pageSID);
        bool IsLastPage(PageBase page);
        bool IsLastPage(string pageSID);

        IEnumerable<PageBase> EnumPages();
        bool ContainsPage(PageBase page);
        bool ContainsPage(string pageSID);
    }
}
