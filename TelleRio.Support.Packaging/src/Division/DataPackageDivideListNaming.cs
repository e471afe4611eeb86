/*
 * Keeps one default name in a static field shared by the whole process; it is null until something
 * assigns it.
 */
namespace TelleRio.Support.Packaging.Division
{
    public class DataPackageDivideListNaming
    {
        static string defaultName;
        public static string DefaultName
        {
            get
            {
                return defaultName;
            }
            set
            {
                defaultName = value;
            }
        }
    }
}
