/*
 * Reads packaging settings from an application configuration section whose nested elements run
 * package, packaging, dataPackageDivide. The innermost element carries four string attributes: the
 * package name, the divide list name, and a segment prefix and suffix. Each level is reached
 * through the indexer of its ConfigurationElement base, keyed by the same name given in its
 * ConfigurationProperty attribute.
 */
using System;
using System.Configuration;

using TelleRio.Support.Functions;

namespace TelleRio.Support.Packaging.Config
{
    public class PackageConfigSection : ConfigSectionBase
    {
        #region 自定义节点名からConfigSection名を取得
        /// <summary>
        /// Name under which the section is expected in the configuration file.
        /// </summary>
        public const string CONFIG_SECTION_NAME = "packageConfigSection";
        #endregion

        #region

        #region
        [ConfigurationProperty("package")]
        public PackageConfigElement Package
        {
            get
            {
                // The as cast yields null if the stored value is not a PackageConfigElement.
                return base["package"] as PackageConfigElement;
            }
        }

        /// <summary>
        /// Each nested class carries one property, so each XML level maps to exactly one element
        /// type.
        /// </summary>
        public class PackageConfigElement : ConfigurationElement
        {
            #region
            [ConfigurationProperty("packaging")]
            public PackagingConfigElement Packaging
            {
                get
                {
                    return base["packaging"] as PackagingConfigElement;
                }
            }
            #endregion
        }
        #endregion

        #region 
        public class PackagingConfigElement : ConfigurationElement
        {
            #region
            [ConfigurationProperty("dataPackageDivide")]
            public DataPackageDivideConfigElement DataPackageDivide
            {
                get
                {
                    return base["dataPackageDivide"] as DataPackageDivideConfigElement;
                }
            }
            #endregion
        }
        #endregion

        #region
        public class DataPackageDivideConfigElement : ConfigurationElement
        {
            #region
            [ConfigurationProperty("dataPackageName")]
            public string DataPackageName
            {
                get
                {
                    // Convert.ToString turns a null value into an empty string, so a missing
                    // attribute reads as empty, never null.
                    return Convert.ToString(base["dataPackageName"]); 
                }
            }

            [ConfigurationProperty("dataPackageDivideListName")]
            public string DataPackageDivideListName
            {
                get
                {
                    return Convert.ToString(base["dataPackageDivideListName"]); 
                }
            }

            [ConfigurationProperty("dataSegmentPrefix")]
            public string DataSegmentPrefix
            {
                get
                {
                    return Convert.ToString(base["dataSegmentPrefix"]); 
                }
            }

            [ConfigurationProperty("dataSegmentSuffix")]
            public string DataSegmentSuffix
            {
                get
                {
                    return Convert.ToString(base["dataSegmentSuffix"]); 
                }
            }
            #endregion
        }
        #endregion

        #endregion
    }
}
