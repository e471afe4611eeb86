/*
 * Base class for configuration sections that can round-trip through XML text outside a config
 * file. SerializeToXml writes every property (ConfigurationSaveMode.Full) under an element named
 * after the runtime class. FromXml creates the subclass by reflection and fills it through
 * DeserializeFromXml.
 */
using System.Configuration;
using System.IO;
using System.Xml;

namespace TelleRio.Support.Functions
{
    // http://msdn.microsoft.com/en-us/library/ms228275.aspx
    // http://msdn.microsoft.com/en-us/library/vstudio/system.configuration.configurationsection(v=vs.100).aspx
    // http://www.codeproject.com/Articles/8387/Maintaining-Appsettings-and-Properties-User-Setti
    // http://msdn.microsoft.com/en-us/library/aa480453.aspx
    // http://www.codeproject.com/Articles/4072/Six-Ways-to-Extend-Your-Application-Settings

    public abstract class ConfigSectionBase : ConfigurationSection
    {
        public static T FromXml<T>(string xmlText) where T : ConfigSectionBase
        {
            // T needs a public constructor that takes no arguments.
            var obj = InstanceHelper.Create<T>(typeof(T));
            obj.DeserializeFromXml(xmlText);
            return obj;
        }

        public ConfigSectionBase()
            : base()
        {

        }

        /// <summary>
        /// Override to choose a different root element name for SerializeToXml.
        /// </summary>
        protected virtual string GetSerializeName()
        {
            return this.GetType().Name;
        }

        public virtual string SerializeToXml()
        {
            return this.SerializeSection(
                this,
                this.GetSerializeName(),
                ConfigurationSaveMode.Full
            );
        }

        public virtual void DeserializeFromXml(string xmlText)
        {
            // The reader starts at the beginning of the text and is disposed once the section has
            // been read.
            using (var rd = XmlReader.Create(new StringReader(xmlText)))
            {
                this.DeserializeSection(rd);
            }
        }
    }
}
