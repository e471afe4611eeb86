/*
 * Minimal lookup contract that resolves a page response from its SID.
 */
using System;

namespace TelleRio.Biz.Model.Paper.Response
{
    public interface IPageResponseSource
    {
        PageResponse GetPageResponseBySID(String pageResponseSID);
    }
}
