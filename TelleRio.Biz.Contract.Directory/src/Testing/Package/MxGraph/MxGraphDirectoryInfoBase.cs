/*
 * Abstract contract for an mxgraph folder and its index page.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Package
{
    public abstract class MxGraphDirectoryInfoBase
    {
        public abstract string GetDirPath();

        public abstract string GetIndexPath();
    }
}
