// Stands in for Microsoft Enterprise Library Logging Application Block
// (Microsoft.Practices.EnterpriseLibrary.Logging and .Logging.Configuration), which no package
// registry serves. Small working replacement: only the configuration members the program calls
// (Program.SetTraceLogPath): the "loggingConfiguration" section, its listeners by name and the
// rolling flat-file listener's file name, read from and saved to the executable's config file.
// Attributes and elements of the real block's configuration that these types do not know are
// skipped, so an existing config file still loads; saving the section writes back only what these
// types hold.
using System.Configuration;
using System.Xml;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    /// <summary>
    /// The "loggingConfiguration" section of the config file: its trace listeners.
    /// </summary>
    public class LoggingSettings : ConfigurationSection
    {
        /// <summary>
        /// The listeners declared under &lt;listeners&gt;, by name.
        /// </summary>
        [ConfigurationProperty("listeners")]
        public TraceListenerDataCollection TraceListeners
        {
            get { return (TraceListenerDataCollection)this["listeners"]; }
        }

        protected override bool OnDeserializeUnrecognizedAttribute(string name, string value)
        {
            return true;
        }

        protected override bool OnDeserializeUnrecognizedElement(string elementName, XmlReader reader)
        {
            reader.Skip();
            return true;
        }
    }

    /// <summary>
    /// The &lt;listeners&gt; element. Every entry is read as a rolling flat-file listener, the
    /// only kind the program uses.
    /// </summary>
    public class TraceListenerDataCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// The listener with this name, or null.
        /// </summary>
        public TraceListenerData Get(string name)
        {
            return (TraceListenerData)BaseGet(name);
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new RollingFlatFileTraceListenerData();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((TraceListenerData)element).Name;
        }
    }

    /// <summary>
    /// One &lt;add name="..."/&gt; entry under &lt;listeners&gt;.
    /// </summary>
    public class TraceListenerData : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        protected override bool OnDeserializeUnrecognizedAttribute(string name, string value)
        {
            return true;
        }
    }

    /// <summary>
    /// A listener that writes to a rolling flat file; FileName is its "fileName" attribute.
    /// </summary>
    public class RollingFlatFileTraceListenerData : TraceListenerData
    {
        [ConfigurationProperty("fileName")]
        public string FileName
        {
            get { return (string)this["fileName"]; }
            set { this["fileName"] = value; }
        }
    }
}
