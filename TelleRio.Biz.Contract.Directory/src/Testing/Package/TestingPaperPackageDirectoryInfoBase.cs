/*
 * Abstract contract for the contents of one paper folder in a package: items and their resources,
 * shared resources, pages, display views, many profile files and libraries. Paths are asked for by
 * item, page or resource identity, and enumeration methods list the item SIDs, page SIDs and
 * resource namings present. So callers can list first and then resolve each one.
 * TestingPackageDirectoryQuery reaches items, pages, resources and display views through this
 * contract.
 */
using TelleRio.Biz.Model.Resource;
using System.Collections.Generic;

namespace TelleRio.Biz.Contract.Directory.Testing.Package
{
    public abstract class TestingPaperPackageDirectoryInfoBase
    {
        public abstract string GetDirPath();


        public abstract string GetItemsDirPath();

        public abstract string GetItemDirPath(string itemSID);

        public abstract IEnumerable<string> GetItemSIDs();

        /// <summary>
        /// Gives the folder for one resource of one item, chosen by resource SID.
        /// GetItemResourcePath instead resolves a file from a resource naming object.
        /// </summary>
        public abstract string GetItemResourceDirPath(string itemSID, string itemResourceSID);

        public abstract string GetItemResourcePath(string itemSID, ResourceNamingBase resourceNaming);

        public abstract string GetResourcesDirPath();

        /// <summary>
        /// Resolves a file in the paper's shared resources from a naming object, not from a SID.
        /// </summary>
        public abstract string GetResourcePath(ResourceNamingBase resourceNaming);

        public abstract IEnumerable<ResourceNamingBase> GetResourceNamings();

        public abstract IEnumerable<string> GetResourcePaths();

        /// <summary>
        /// Maps resource names to their paths, letting a caller look up many resources without
        /// calling GetResourcePath for each one.
        /// </summary>
        public abstract IDictionary<string, string> GetResourceNamePathMappings();


        public abstract string GetPagesDirPath();

        public abstract string GetPageDirPath(string pageSID);

        public abstract IEnumerable<string> GetPageSIDs();

        public abstract string GetDisplayViewsDirPath();


        /// <summary>
        /// Each profile path below names one profile file under the paper's profiles folder and
        /// takes no argument, since a paper has one of each.
        /// </summary>
        public abstract string GetProfilesDirPath();

        public abstract string GetPaperProfilePath();

        public abstract string GetPaperStructProfilePath();

        public abstract string GetPaperPageProfilePath();

        public abstract string GetPaperTimingProfilePath();

        public abstract string GetPaperTimelineProfilePath();

        public abstract string GetPaperRelationProfilePath();

        public abstract string GetPaperSNProfilePath();

        public abstract string GetPaperMarkProfilePath();
        public abstract string GetPaperItemProfilePath();
        public abstract string GetPaperDisplayViewProfilePath();
        public abstract string GetPaperSettingProfilePath();
        public abstract string GetPaperUISectionSheetProfilePath();

        public abstract string GetLibrariesDirPath();
    }
}
