/*
 * Reads the resource settings from configuration and loads them into ResourceFamily's static
 * registries. Init on the section passes its one resource element to ResourceConfigElement.Init.
 * That method first calls ResourceFamily.CleanRegists, then builds a ResourceFamily for each entry
 * under familys and registers it in Familys. Next, for each category list (downloads, audio
 * captures, audio plays, video plays, texts, images, audios, videos and controls), it looks up the
 * family already registered under each entry's code and registers it in the matching registry.
 * Last, it sets Default. Category entries and the default carry only a code, so a family must be
 * declared under familys before any list names it.
 */
using System;
using System.Configuration;

using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;
using System.Diagnostics;

namespace TelleRio.Biz.Model.Resource.Config
{
    public class ResourceConfigSection : ConfigSectionBase
    {
        /// <summary>
        /// Section name under which callers fetch this section from configuration; it has to match
        /// the name the section is registered with in the configuration file.
        /// </summary>
        public const string CONFIG_SECTION_NAME = "resourceConfigSection";

        // 静态方法
        public static void Init(ResourceConfigSection configSection)
        {
            // Only the resource child is passed on. If configSection is null, reading its Resource
            // property throws NullReferenceException.
            ResourceConfigElement.Init(configSection.Resource);
        }

        // 成员
        [ConfigurationProperty("resource")]
        public ResourceConfigElement Resource
        {
            // Child element named resource; the as cast yields null rather than throwing if the
            // stored value is not a ResourceConfigElement.
            get { return this["resource"] as ResourceConfigElement; }
        }

        // 从属类
        public class ResourceConfigElement : ConfigurationElement
        {
            // 静态方法
            public static void Init(ResourceConfigElement resourceConfigEle)
            {
                // Called before any Regist call, so everything this method registers comes after
                // whatever CleanRegists resets.
                ResourceFamily.CleanRegists();

                // Familys
                foreach (ResourceFamilyConfigElement resourceFamilyConfigEle in resourceConfigEle.ResourceFamilys)
                {
                    // Each familys entry becomes a new ResourceFamily built from its code, name
                    // and desc attributes, in that order of constructor arguments.
                    ResourceFamily resourceFamily = new ResourceFamily(resourceFamilyConfigEle.Code, resourceFamilyConfigEle.Name, resourceFamilyConfigEle.Desc);
                    // Families must be registered first, because every later loop and the default
                    // lookup find their family in Familys by code.
                    ResourceFamily.Familys.Regist(resourceFamily);
                }

                // ResourceDownloads
                foreach (ResourceDownloadsConfigElement resourceDownloadsConfigEle in resourceConfigEle.ResourceDownloads)
                {
                    // Debug.Assert runs only in debug builds, so in a release build a code that
                    // names no declared family reaches the Familys indexer below unchecked.
                    Debug.Assert(ResourceFamily.Familys.ContainsByCode(resourceDownloadsConfigEle.Code));

                    // The category registry receives the family object found in Familys, not a new
                    // one built from this entry, which carries nothing but a code.
                    ResourceFamily resourceFamily = ResourceFamily.Familys[resourceDownloadsConfigEle.Code];

                    // With families A and B declared and a downloads list that names only B, only
                    // B is registered in Downloads.
                    ResourceFamily.Downloads.Regist(resourceFamily);
                }

                // ResourceAudioCaptures
                foreach (ResourceAudioCapturesConfigElement resourceAudioCapturesConfigEle in resourceConfigEle.ResourceAudioCaptures)
                {
                    // Audio capture entries are also checked against Familys in debug builds only.
                    Debug.Assert(ResourceFamily.Familys.ContainsByCode(resourceAudioCapturesConfigEle.Code));

                    ResourceFamily resourceFamily = ResourceFamily.Familys[resourceAudioCapturesConfigEle.Code];

                    // A family can be listed under several categories; each list registers it in
                    // its own registry independently of the others.
                    ResourceFamily.AudioCaptures.Regist(resourceFamily);
                }

                // ResourceAudioPlays
                foreach (ResourceAudioPlaysConfigElement resourceAudioPlaysConfigEle in resourceConfigEle.ResourceAudioPlays)
                {
                    // Same lookup for audio play entries: the code must already be in Familys.
                    Debug.Assert(ResourceFamily.Familys.ContainsByCode(resourceAudioPlaysConfigEle.Code));

                    ResourceFamily resourceFamily = ResourceFamily.Familys[resourceAudioPlaysConfigEle.Code];

                    ResourceFamily.AudioPlays.Regist(resourceFamily);
                }

                // ResourceVideoPlays
                foreach (ResourceVideoPlaysConfigElement resourceVideoPlaysConfigEle in resourceConfigEle.ResourceVideoPlays)
                {
                    // Same lookup for video play entries.
                    Debug.Assert(ResourceFamily.Familys.ContainsByCode(resourceVideoPlaysConfigEle.Code));

                    ResourceFamily resourceFamily = ResourceFamily.Familys[resourceVideoPlaysConfigEle.Code];

                    ResourceFamily.VideoPlays.Regist(resourceFamily);
                }

                // Texts
                foreach (ResourceTextsConfigElement resourceTextsConfigEle in resourceConfigEle.ResourceTexts)
                {
                    // Same lookup for text entries.
                    Debug.Assert(ResourceFamily.Familys.ContainsByCode(resourceTextsConfigEle.Code));

                    ResourceFamily resourceFamily = ResourceFamily.Familys[resourceTextsConfigEle.Code];

                    ResourceFamily.Texts.Regist(resourceFamily);
                }

                // Images
                foreach (ResourceImagesConfigElement resourceImagesConfigEle in resourceConfigEle.ResourceImages)
                {
                    // Same lookup for image entries.
                    Debug.Assert(ResourceFamily.Familys.ContainsByCode(resourceImagesConfigEle.Code));

                    ResourceFamily resourceFamily = ResourceFamily.Familys[resourceImagesConfigEle.Code];

                    ResourceFamily.Images.Regist(resourceFamily);
                }

                // Audios
                foreach (ResourceAudiosConfigElement resourceAudiosConfigEle in resourceConfigEle.ResourceAudios)
                {
                    // Same lookup for audio entries.
                    Debug.Assert(ResourceFamily.Familys.ContainsByCode(resourceAudiosConfigEle.Code));

                    ResourceFamily resourceFamily = ResourceFamily.Familys[resourceAudiosConfigEle.Code];

                    ResourceFamily.Audios.Regist(resourceFamily);
                }

                // Videos
                foreach (ResourceVideosConfigElement resourceVideosConfigEle in resourceConfigEle.ResourceVideos)
                {
                    // Same lookup for video entries.
                    Debug.Assert(ResourceFamily.Familys.ContainsByCode(resourceVideosConfigEle.Code));

                    ResourceFamily resourceFamily = ResourceFamily.Familys[resourceVideosConfigEle.Code];

                    ResourceFamily.Videos.Regist(resourceFamily);
                }

                // Controls
                foreach (ResourceControlsConfigElement resourceControlsConfigEle in resourceConfigEle.ResourceControls)
                {
                    // Same lookup for control entries, the last category list processed.
                    Debug.Assert(ResourceFamily.Familys.ContainsByCode(resourceControlsConfigEle.Code));

                    ResourceFamily resourceFamily = ResourceFamily.Familys[resourceControlsConfigEle.Code];

                    ResourceFamily.Controls.Regist(resourceFamily);
                }

                // The default code is resolved only after every category registry is filled, and
                // it too must name a family declared under familys.
                Debug.Assert(ResourceFamily.Familys.ContainsByCode(resourceConfigEle.ResourceDefault.Code));
                // Default points to the family object from Familys, so it is the same instance
                // that any category registry received for that code.
                ResourceFamily.Default = ResourceFamily.Familys[resourceConfigEle.ResourceDefault.Code];
            }

            // 成员
            [ConfigurationProperty("familys")]
            public ResourceFamilyConfigCollection ResourceFamilys
            {
                // Child collection named familys; this is the only list whose entries become new
                // ResourceFamily objects, while every other list refers back to them by code.
                get { return this["familys"] as ResourceFamilyConfigCollection; }
            }

            [ConfigurationProperty("downloads")]
            public ResourceDownloadsConfigCollection ResourceDownloads
            {
                // Child collection named downloads, holding code-only entries.
                get { return this["downloads"] as ResourceDownloadsConfigCollection; }
            }

            [ConfigurationProperty("audioCaptures")]
            public ResourceAudioCapturesConfigCollection ResourceAudioCaptures
            {
                // Child collection named audioCaptures, holding code-only entries.
                get { return this["audioCaptures"] as ResourceAudioCapturesConfigCollection; }
            }

            [ConfigurationProperty("audioPlays")]
            public ResourceAudioPlaysConfigCollection ResourceAudioPlays
            {
                // Child collection named audioPlays, holding code-only entries.
                get { return this["audioPlays"] as ResourceAudioPlaysConfigCollection; }
            }

            [ConfigurationProperty("videoPlays")]
            public ResourceVideoPlaysConfigCollection ResourceVideoPlays
            {
                // Child collection named videoPlays, holding code-only entries.
                get { return this["videoPlays"] as ResourceVideoPlaysConfigCollection; }
            }

            [ConfigurationProperty("texts")]
            public ResourceTextsConfigCollection ResourceTexts
            {
                // Child collection named texts, holding code-only entries.
                get { return this["texts"] as ResourceTextsConfigCollection; }
            }

            [ConfigurationProperty("images")]
            public ResourceImagesConfigCollection ResourceImages
            {
                // Child collection named images, holding code-only entries.
                get { return this["images"] as ResourceImagesConfigCollection; }
            }

            [ConfigurationProperty("audios")]
            public ResourceAudiosConfigCollection ResourceAudios
            {
                // Child collection named audios, holding code-only entries.
                get { return this["audios"] as ResourceAudiosConfigCollection; }
            }

            [ConfigurationProperty("videos")]
            public ResourceVideosConfigCollection ResourceVideos
            {
                // Child collection named videos, holding code-only entries.
                get { return this["videos"] as ResourceVideosConfigCollection; }
            }

            [ConfigurationProperty("controls")]
            public ResourceControlsConfigCollection ResourceControls
            {
                // Child collection named controls, holding code-only entries.
                get { return this["controls"] as ResourceControlsConfigCollection; }
            }

            [ConfigurationProperty("default")]
            public ResourceDefaultConfigElement ResourceDefault
            {
                // A single element rather than a collection, because exactly one default family is
                // chosen.
                get { return this["default"] as ResourceDefaultConfigElement; }
            }
        }

        /// <summary>
        /// Collection of family declarations; the configuration system builds each entry with
        /// CreateNewElement and keys it with GetElementKey.
        /// </summary>
        public class ResourceFamilyConfigCollection : ConfigurationElementCollection
        {
            public ResourceFamilyConfigCollection() : base() { }
            protected override ConfigurationElement CreateNewElement()
            {
                return new ResourceFamilyConfigElement();
            }
            protected override object GetElementKey(ConfigurationElement element)
            {
                // Entries are keyed by their code attribute, the same string Init later uses to
                // find the family in Familys.
                return (element as ResourceFamilyConfigElement).Code;
            }
        }
        public class ResourceFamilyConfigElement : ConfigurationElement
        {
            [ConfigurationProperty("code")]
            public string Code
            {
                // Convert.ToString of a null object returns an empty string, so a missing
                // attribute reads as "" rather than null.
                get { return Convert.ToString(this["code"]); }
            }

            [ConfigurationProperty("name")]
            public string Name
            {
                get { return Convert.ToString(this["name"]); }
            }
            
            [ConfigurationProperty("value")]
            public string Value
            {
                get { return Convert.ToString(this["value"]); }
            }

            [ConfigurationProperty("desc")]
            public string Desc
            {
                // The desc attribute becomes the third constructor argument of ResourceFamily in
                // Init.
                get { return Convert.ToString(this["desc"]); }
            }
        }

        /// <summary>
        /// Category entries carry only a code naming a family declared under familys.
        /// </summary>
        public class ResourceDownloadsConfigElement : ConfigurationElement
        {
            [ConfigurationProperty("code")]
            public string Code
            {
                get { return Convert.ToString(this["code"]); }
            }
        }

        /// <summary>
        /// Same pattern as the family collection: new entries are ResourceDownloadsConfigElement
        /// instances keyed by code.
        /// </summary>
        public class ResourceDownloadsConfigCollection : ConfigurationElementCollection
        {
            public ResourceDownloadsConfigCollection() : base() { }
            protected override ConfigurationElement CreateNewElement()
            {
                return new ResourceDownloadsConfigElement();
            }
            protected override object GetElementKey(ConfigurationElement element)
            {
                // Keying by code means each downloads entry is identified by the family it names.
                return (element as ResourceDownloadsConfigElement).Code;
            }
        }

        public class ResourceAudioCapturesConfigElement : ConfigurationElement
        {
            [ConfigurationProperty("code")]
            public string Code
            {
                get { return Convert.ToString(this["code"]); }
            }
        }

        /// <summary>
        /// Collection for audioCaptures, built and keyed the same way.
        /// </summary>
        public class ResourceAudioCapturesConfigCollection : ConfigurationElementCollection
        {
            public ResourceAudioCapturesConfigCollection() : base() { }
            protected override ConfigurationElement CreateNewElement()
            {
                return new ResourceAudioCapturesConfigElement();
            }
            protected override object GetElementKey(ConfigurationElement element)
            {
                return (element as ResourceAudioCapturesConfigElement).Code;
            }
        }

        public class ResourceAudioPlaysConfigElement : ConfigurationElement
        {
            [ConfigurationProperty("code")]
            public string Code
            {
                get { return Convert.ToString(this["code"]); }
            }
        }

        /// <summary>
        /// Collection for audioPlays, built and keyed the same way.
        /// </summary>
        public class ResourceAudioPlaysConfigCollection : ConfigurationElementCollection
        {
            public ResourceAudioPlaysConfigCollection() : base() { }
            protected override ConfigurationElement CreateNewElement()
            {
                return new ResourceAudioPlaysConfigElement();
            }
            protected override object GetElementKey(ConfigurationElement element)
            {
                return (element as ResourceAudioPlaysConfigElement).Code;
            }
        }

        public class ResourceVideoPlaysConfigElement : ConfigurationElement
        {
            [ConfigurationProperty("code")]
            public string Code
            {
                get { return Convert.ToString(this["code"]); }
            }
        }

        /// <summary>
        /// Collection for videoPlays, built and keyed the same way.
        /// </summary>
        public class ResourceVideoPlaysConfigCollection : ConfigurationElementCollection
        {
            public ResourceVideoPlaysConfigCollection() : base() { }
            protected override ConfigurationElement CreateNewElement()
            {
                return new ResourceVideoPlaysConfigElement();
            }
            protected override object GetElementKey(ConfigurationElement element)
            {
                return (element as ResourceVideoPlaysConfigElement).Code;
            }
        }

        public class ResourceTextsConfigElement : ConfigurationElement
        {
            [ConfigurationProperty("code")]
            public string Code
            {
                get { return Convert.ToString(this["code"]); }
            }
        }

        /// <summary>
        /// Collection for texts, built and keyed the same way.
        /// </summary>
        public class ResourceTextsConfigCollection : ConfigurationElementCollection
        {
            public ResourceTextsConfigCollection() : base() { }
            protected override ConfigurationElement CreateNewElement()
            {
                return new ResourceTextsConfigElement();
            }
            protected override object GetElementKey(ConfigurationElement element)
            {
                return (element as ResourceTextsConfigElement).Code;
            }
        }

        public class ResourceImagesConfigElement : ConfigurationElement
        {
            [ConfigurationProperty("code")]
            public string Code
            {
                get { return Convert.ToString(this["code"]); }
            }
        }

        /// <summary>
        /// Collection for images, built and keyed the same way.
        /// </summary>
        public class ResourceImagesConfigCollection : ConfigurationElementCollection
        {
            public ResourceImagesConfigCollection() : base() { }
            protected override ConfigurationElement CreateNewElement()
            {
                return new ResourceImagesConfigElement();
            }
            protected override object GetElementKey(ConfigurationElement element)
            {
                return (element as ResourceImagesConfigElement).Code;
            }
        }

        public class ResourceAudiosConfigElement : ConfigurationElement
        {
            [ConfigurationProperty("code")]
            public string Code
            {
                get { return Convert.ToString(this["code"]); }
            }
        }

        /// <summary>
        /// Collection for audios, built and keyed the same way.
        /// </summary>
        public class ResourceAudiosConfigCollection : ConfigurationElementCollection
        {
            public ResourceAudiosConfigCollection() : base() { }
            protected override ConfigurationElement CreateNewElement()
            {
                return new ResourceAudiosConfigElement();
            }
            protected override object GetElementKey(ConfigurationElement element)
            {
                return (element as ResourceAudiosConfigElement).Code;
            }
        }

        public class ResourceVideosConfigElement : ConfigurationElement
        {
            [ConfigurationProperty("code")]
            public string Code
            {
                get { return Convert.ToString(this["code"]); }
            }
        }

        /// <summary>
        /// Collection for videos, built and keyed the same way.
        /// </summary>
        public class ResourceVideosConfigCollection : ConfigurationElementCollection
        {
            public ResourceVideosConfigCollection() : base() { }
            protected override ConfigurationElement CreateNewElement()
            {
                return new ResourceVideosConfigElement();
            }
            protected override object GetElementKey(ConfigurationElement element)
            {
                return (element as ResourceVideosConfigElement).Code;
            }
        }

        public class ResourceControlsConfigElement : ConfigurationElement
        {
            [ConfigurationProperty("code")]
            public string Code
            {
                get { return Convert.ToString(this["code"]); }
            }
        }

        /// <summary>
        /// Collection for controls, built and keyed the same way.
        /// </summary>
        public class ResourceControlsConfigCollection : ConfigurationElementCollection
        {
            public ResourceControlsConfigCollection() : base() { }
            protected override ConfigurationElement CreateNewElement()
            {
                return new ResourceControlsConfigElement();
            }
            protected override object GetElementKey(ConfigurationElement element)
            {
                return (element as ResourceControlsConfigElement).Code;
            }
        }

        /// <summary>
        /// The default element carries only a code, resolved against Familys at the end of Init.
        /// </summary>
        public class ResourceDefaultConfigElement : ConfigurationElement
        {
            [ConfigurationProperty("code")]
            public string Code
            {
                get { return Convert.ToString(this["code"]); }
            }
        }
    }
}
