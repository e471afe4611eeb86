/*
 * Holds the extraction option that decides whether entries go into a subfolder named after the
 * archive.
 */
namespace TelleRio.Support.Packaging.Zip
{
    public class ZipPackagingUncompressSetting
    {
        public bool IncludePackageName { get; set; }

        public static ZipPackagingUncompressSetting Default()
        {
            return new ZipPackagingUncompressSetting( );
        }

        public static ZipPackagingUncompressSetting Make(bool includePackageName)
        {
            var result = new ZipPackagingUncompressSetting();
            result.IncludePackageName = includePackageName;
            return result;
        }

        public ZipPackagingUncompressSetting()
        {
            // Defaults to true, so Default() and the plain constructor extract into that
            // subfolder; Make(false) extracts straight into the target folder.
            IncludePackageName = true;
        }
    }
}
