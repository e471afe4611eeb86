/*
 * Holds the IncludeCurrDirName compression option, which is false both from the constructor and
 * from Default().
 */
namespace TelleRio.Support.Packaging.Zip
{
    public class ZipPackagingCompressSetting
    {
        public bool IncludeCurrDirName { get; set; }

        public static ZipPackagingCompressSetting Default()
        {
            return new ZipPackagingCompressSetting();

        }

        public ZipPackagingCompressSetting( )
        {
            IncludeCurrDirName = false;
        }
    }
}
