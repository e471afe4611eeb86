/*
 * Contract for a log area that exposes only its path information.
 */
namespace TelleRio.Biz.Contract.Directory.Log
{
    public interface ILogSpaceDirectory
    {
        LogSpaceDirectoryInfoBase GetDirectoryInfo();
    }
}
