/*
 * Maps the displayViewConfigSection configuration section onto nested System.Configuration
 * elements and loads its contents into the static registries of display-view environment families
 * and display-view types. The section exposes one displayView element. That element holds an
 * environment element, with a keyed collection of families plus default and current family codes,
 * and a keyed collection of type names. Section Init passes its displayView element to
 * DisplayViewConfigElement.Init. That method clears both registries, registers every configured
 * family, resolves the default and current families by code, and then registers every configured
 * type. Families must be registered before default and current are resolved, because both lookups
 * read that registry.
 */
using System;
using System.Configuration;

using System.Diagnostics;


using TelleRio.SubSystem.CBT.Model.DisplayView.Environment;

namespace TelleRio.SubSystem.CBT.Model.DisplayView.Config
{
    /// <summary>
    /// 试题模型视图配置区段。
    /// </summary>
    /// <remarks>
    /// 顶层配置区段。
    /// </remarks>
    public class DisplayViewConfigSection : Support.Functions.ConfigSectionBase
    {
        /// <summary>
        /// 表示配置区段的名称。
        /// </summary>
        public const String CONFIG_SECTION_NAME = "displayViewConfigSection";

        /// <summary>
        /// 初始化配置区段。
        /// </summary>
        /// <param name="configSection">指定的配置区段。</param>
        public static void Init(DisplayViewConfigSection configSection)
        {
            // Only forwards the displayView element, so all registry work happens in
            // DisplayViewConfigElement.Init.
            DisplayViewConfigElement.Init(configSection.DisplayView);
        }

        /// <summary>
        /// 获取试题模型视图配置元素。
        /// </summary>
        [ConfigurationProperty("displayView")]
        public DisplayViewConfigElement DisplayView
        {
            // The as cast yields null instead of throwing if the stored value is not a
            // DisplayViewConfigElement.
            get { return base["displayView"] as DisplayViewConfigElement; }
        }

        /// <summary>
        /// 表示试题模型视图配置元素。
        /// </summary>
        public class DisplayViewConfigElement : ConfigurationElement
        {
            /// <summary>
            /// 初始化试题模型视图配置。
            /// </summary>
            /// <param name="displayViewConfigEle">指定的试题模型视图配置元素。</param>
            public static void Init(DisplayViewConfigElement displayViewConfigEle)
            {
                // Both registries are cleared first, so calling Init again replaces the earlier
                // configuration instead of adding to it.
                DisplayViewEnvironmentFamily.CleanRegists();
                DisplayViewType.CleanRegists();

                // Each family entry supplies code, name, description and suffix, in that order, to
                // the DisplayViewEnvironmentFamily constructor.
                foreach (DisplayViewEnvironmentFamilyConfigElement ele in displayViewConfigEle.DisplayViewEnvironment.DisplayViewEnvironmentFamilys)
                {
                    DisplayViewEnvironmentFamily.Familys.Regist(
                       new DisplayViewEnvironmentFamily(ele.Code, ele.Name, ele.Desc, ele.Suffix)
                    );
                }

                // Debug-only check that the default code names a family registered just above; in
                // release builds the assertion is compiled out and only the indexer lookup
                // remains.
                Debug.Assert(DisplayViewEnvironmentFamily.Familys.ContainsByCode(displayViewConfigEle.DisplayViewEnvironment.DisplayViewEnvironmentDefault.Code));

                // This lookup must come after the family loop because it reads the registry filled
                // there. For example, with families coded A and B and a default code of B, Default
                // becomes the family registered for B.
                DisplayViewEnvironmentFamily.Default = DisplayViewEnvironmentFamily.Familys[displayViewConfigEle.DisplayViewEnvironment.DisplayViewEnvironmentDefault.Code];

                // Same check as for the default, applied to the current code; nothing here stops
                // default and current from naming the same family.
                Debug.Assert(DisplayViewEnvironmentFamily.Familys.ContainsByCode(displayViewConfigEle.DisplayViewEnvironment.DisplayViewEnvironmentCurrent.Code));

                // Current is resolved from the same registry, so it refers to the same object that
                // was registered for that code.
                DisplayViewEnvironmentFamily.Current = DisplayViewEnvironmentFamily.Familys[displayViewConfigEle.DisplayViewEnvironment.DisplayViewEnvironmentCurrent.Code];

                // Types are registered last and by name only; they do not depend on the family
                // registry.
                foreach (DisplayViewTypeConfigElement ele in displayViewConfigEle.DisplayViewTypes)
                {
                    DisplayViewType.Types.Regist(
                        new DisplayViewType(ele.Name)
                    );
                }
            }

            /// <summary>
            /// 获取试题模型视图配置元素。
            /// </summary>
            [ConfigurationProperty("environment")]
            public DisplayViewEnvironmentConfigElement DisplayViewEnvironment
            {
                // Returns the nested element that holds the families collection and the default
                // and current codes.
                get { return base["environment"] as DisplayViewEnvironmentConfigElement; }
            }

            /// <summary>
            /// 获取试题模型视图列表配置元素。
            /// </summary>
            [ConfigurationProperty("types")]
            public DisplayViewTypeConfigCollection DisplayViewTypes
            {
                // Returns the keyed collection of type entries, each keyed by its name.
                get { return base["types"] as DisplayViewTypeConfigCollection; }
            }
        }

        /// <summary>
        /// 表示试题模型视图环境配置元素。
        /// </summary>
        public class DisplayViewEnvironmentConfigElement : ConfigurationElement
        {
            /// <summary>
            /// 获取试题模型视图环境配置元素。
            /// </summary>
            [ConfigurationProperty("familys")]
            public DisplayViewEnvironmentFamilyConfigCollection DisplayViewEnvironmentFamilys
            {
                // The family collection read by Init's first loop, keyed by each entry's code.
                get { return base["familys"] as DisplayViewEnvironmentFamilyConfigCollection; }
            }

            /// <summary>
            /// 获取缺省试题模型视图环境系列配置元素。
            /// </summary>
            [ConfigurationProperty("default")]
            public DisplayViewEnvironmentDefaultConfigElement DisplayViewEnvironmentDefault
            {
                // Holds only a code; Init resolves it against the registered families.
                get { return base["default"] as DisplayViewEnvironmentDefaultConfigElement; }
            }

            /// <summary>
            /// 获取当前试题模型视图环境系列配置元素。
            /// </summary>
            [ConfigurationProperty("current")]
            public DisplayViewEnvironmentCurrentConfigElement DisplayViewEnvironmentCurrent
            {
                // Like the default element, this holds only a code that Init resolves against the
                // registered families.
                get { return base["current"] as DisplayViewEnvironmentCurrentConfigElement; }
            }
        }

        /// <summary>
        /// 表示试题模型视图环境系列配置元素。
        /// </summary>
        public class DisplayViewEnvironmentFamilyConfigElement : ConfigurationElement
        {
            /// <summary>
            /// 获取系列编码。
            /// </summary>
            [ConfigurationProperty("code")]
            public String Code
            {
                // Convert.ToString turns a null stored value into an empty string, so an absent
                // code attribute gives an empty string rather than null.
                get { return Convert.ToString(base["code"]); }
            }

            /// <summary>
            /// 获取系列名称。
            /// </summary>
            [ConfigurationProperty("name")]
            public String Name
            {
                get { return Convert.ToString(base["name"]); }
            }

            /// <summary>
            /// 获取系列描述。
            /// </summary>
            [ConfigurationProperty("desc")]
            public String Desc
            {
                get { return Convert.ToString(base["desc"]); }
            }

            /// <summary>
            /// 获取系列后缀。
            /// </summary>
            [ConfigurationProperty("suffix")]
            public String Suffix
            {
                // Passed unchanged to the DisplayViewEnvironmentFamily constructor together with
                // code, name and desc.
                get { return Convert.ToString(base["suffix"]); }
            }
        }

        /// <summary>
        /// 表示试题模型视图环境系列配置元素集合类。
        /// </summary>
        public class DisplayViewEnvironmentFamilyConfigCollection : ConfigurationElementCollection
        {
            /// <summary>
            /// 创建新的系列配置元素。
            /// </summary>
            /// <returns>系列配置元素。</returns>
            protected override ConfigurationElement CreateNewElement()
            {
                // The configuration system calls this for each family entry it reads.
                return new DisplayViewEnvironmentFamilyConfigElement();
            }

            /// <summary>
            /// 获取系列配置元素的主键。
            /// </summary>
            /// <param name="element">系列配置元素。</param>
            /// <returns>配置元素的主键。</returns>
            protected override Object GetElementKey(ConfigurationElement element)
            {
                // The code is both the key this collection uses to identify entries and the value
                // the default and current lookups match against.
                return (element as DisplayViewEnvironmentFamilyConfigElement).Code;
            }
        }

        /// <summary>
        /// 表示试题模型视图环境系列缺省配置元素。
        /// </summary>
        public class DisplayViewEnvironmentDefaultConfigElement : ConfigurationElement
        {
            /// <summary>
            /// 获取试题模型视图环境系列编码。
            /// </summary>
            [ConfigurationProperty("code")]
            public String Code
            {
                // Returns an empty string when the attribute is absent, because of
                // Convert.ToString.
                get { return Convert.ToString(base["code"]); }
            }
        }

        /// <summary>
        /// 表示试题模型视图环境系列当前配置元素。
        /// </summary>
        public class DisplayViewEnvironmentCurrentConfigElement : ConfigurationElement
        {
            /// <summary>
            /// 获取试题模型视图环境系列编码。
            /// </summary>
            [ConfigurationProperty("code")]
            public String Code
            {
                get { return Convert.ToString(base["code"]); }
            }
        }

        /// <summary>
        /// 表示试题模型视图类型配置元素。
        /// </summary>
        public class DisplayViewTypeConfigElement : ConfigurationElement
        {
            /// <summary>
            /// 获取试题模型类型ID。
            /// </summary>
            [ConfigurationProperty("name")]
            public String Name
            {
                // The name is the only value Init takes from each type entry.
                get { return Convert.ToString(base["name"]); }
            }
        }

        /// <summary>
        /// 表示试题模型视图类型配置元素集合类。
        /// </summary>
        public class DisplayViewTypeConfigCollection : ConfigurationElementCollection
        {
            /// <summary>
            /// 创建新的试题模型视图类型配置元素。
            /// </summary>
            /// <returns>试题模型类型版本配置元素。</returns>
            protected override ConfigurationElement CreateNewElement()
            {
                // The configuration system calls this for each type entry it reads.
                return new DisplayViewTypeConfigElement();
            }

            /// <summary>
            /// 获取试题模型视图类型配置元素的主键。
            /// </summary>
            /// <param name="element">试题模型类型配置元素。</param>
            /// <returns>配置元素的主键。</returns>
            protected override Object GetElementKey(ConfigurationElement element)
            {
                // Type entries are keyed by name.
                return (element as DisplayViewTypeConfigElement).Name;
            }
        }
    }
}
