/*
 * Commands of 028 Support.Packaging: pack a folder into segment files plus the divide list, and
 * unpack segments listed by a divide list. The divide list's file name comes from the
 * packageConfigSection of App.config.
 */
using System;
using System.Configuration;
using System.IO;
using TelleRio.Support.Packaging;
using TelleRio.Support.Packaging.Config;
using TelleRio.Support.Packaging.Division;

namespace BackEnd
{
    internal static partial class Program
    {
        /// <summary>
        /// Reads the divide list's file name from the package config section and also stores it in
        /// the static DataPackageDivideListNaming.DefaultName, so the shared default matches the
        /// configured name whenever either command builds a path.
        /// </summary>
        private static string LoadDataPackageDivideListName()
        {
            var section = (PackageConfigSection)ConfigurationManager.GetSection(PackageConfigSection.CONFIG_SECTION_NAME);
            DataPackageDivideListNaming.DefaultName = section.Package.Packaging.DataPackageDivide.DataPackageDivideListName;
            return DataPackageDivideListNaming.DefaultName;
        }

        private static int Pack(string[] args)
        {
            // The divide list is written into the same folder that receives the segments, args[1],
            // under the configured name.
            string listPath = Path.Combine(args[1], LoadDataPackageDivideListName());
            // int.Parse throws a FormatException when the fourth argument is not a whole number,
            // and that happens before anything is saved.
            DataPackageDivideList list = new FSPackaging().Packaging(args[0], args[1], args[2], int.Parse(args[3]));
            DataPackageDivideList.SaveToFile(listPath, list);
            // Prints the full path of each segment in list order, then the list's own path last.
            foreach (DataPackageDivideListEntry entry in list.EnumListEntries())
                Console.WriteLine(Path.Combine(args[1], entry.SegmentName));
            Console.WriteLine(listPath);
            return 0;
        }

        private static int Unpack(string[] args)
        {
            // The divide list must already sit in the segment folder args[0] under the configured
            // name.
            DataPackageDivideList list = DataPackageDivideList.LoadFromFile(Path.Combine(args[0], LoadDataPackageDivideListName()));
            // CreateDirectory creates any missing parent folders and does nothing when the target
            // already exists.
            Directory.CreateDirectory(args[1]);
            new FSPackaging().UnPackaging(args[0], args[1], list);
            Console.WriteLine(Path.Combine(args[1], list.PackageName));
            return 0;
        }
    }
}
