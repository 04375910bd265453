/*
 * Writes and reads custom sections of the executable's own configuration file. CreateConfiguration
 * fills a credential section and a storage-parameters section, registers them as
 * "credentialsection" and "storageparameterssection", and saves the file. LoadConfiguration
 * reopens that file and returns a named section cast to the requested type. PipelineConfig nests a
 * required vendor element, which nests a required setting element; all of their properties are
 * read-only and come only from the file. The two collections key settings by incoming file type
 * and vendors by name.
 */
namespace GenerateDataBaseLibrary
{
    using System;
    using System.Configuration;
    using System.Diagnostics;

    /// <summary>
    /// ConfigurationHelper
    /// </summary>
    internal class ConfigHelper
    {
        /// <summary>
        /// Creates a test config file
        /// </summary>
        public  static void CreateConfiguration()
        {
            //Creates configration objects
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            SqlCredentialSection configSection = new SqlCredentialSection();

            // The initializer goes through the element's setters, so the values land in the
            // element's configuration property bag and are written out on save.
            configSection.SqlCredential = new SqlCredentialElement()
            {
                UserName = "user",
                Password = "sa"
            };

            var parametersConfig = new ParametersStorageSection()
            {
                FileStorage = @"D:\temp\filestorage.txt",
                CfgFileStorage = @"C:\Users\Administrator\documents\visual studio 2010\Projects\GenerateDataBaseLibrary\GenerateDataBaseLibrary\bin\Debug\GenerateDataBaseLibrary.exe",
                Separator =';'
            };

            //Populates configration objects;
            config.Sections.Add("credentialsection", configSection);
            // Adding a section fails when the file already declares one under the same name, so
            // this expects a file without these two sections.
            config.Sections.Add("storageparameterssection", parametersConfig);
            
            // ForceSave writes each section even when it counts as unmodified, and Full mode also
            // writes properties that still hold their defaults.
            configSection.SectionInformation.ForceSave = true;
            parametersConfig.SectionInformation.ForceSave = true;
            config.Save(ConfigurationSaveMode.Full);

            Debug.Print("Done");
        }

        /// <summary>
        /// Yields null when the file has no section of that name, and the cast throws when the
        /// section exists but is of another type.
        /// </summary>
        public static T LoadConfiguration<T>(string configurationName) where T : ConfigurationSection
        {
            // The file is opened again on each call, so the section reflects what is on disk at
            // that moment.
            var configObject = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            return (T) configObject.GetSection(configurationName);
        }
    }

    /// <summary>
    /// The root configuration
    /// </summary>
    public class PipelineConfig : ConfigurationSection
    {
        /// <summary>
        /// The assembly's name
        /// </summary>
        [ConfigurationProperty("assemblyName", IsRequired = true)]
        public string AssemblyName
        {
            // IsRequired makes loading fail when the attribute is absent, so a loaded section
            // always has a value here.
            get { return (string)base["assemblyName"]; }
        }

        /// <summary>
        /// The vendor section of the configuration file
        /// </summary>
        [ConfigurationProperty("vendor", IsRequired =true)]
        public VendorElement Vendor
        {
            // The indexer and base lookup read the same property bag, so either form returns this
            // nested element.
            get { return (VendorElement) this["vendor"]; }
        }
    }
    
    /// <summary>
    /// Vendor element
    /// </summary>
    public class VendorElement : ConfigurationElement
    {
        /// <summary>
        /// The vendor's name
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get { return (string)base["name"]; }
        }

        /// <summary>
        /// The setting section
        /// </summary>
        [ConfigurationProperty("setting", IsRequired =true)]
        public SettingElement Config
        {
            get { return (SettingElement) this["setting"]; }
        }

        /// <summary>
        /// Delegates unchanged to the base class, so modification tracking matches a plain element.
        /// </summary>
        protected override bool IsModified()
        {
            return base.IsModified();
        }

        protected override bool SerializeElement(System.Xml.XmlWriter writer, bool serializeCollectionKey)
        {
            return base.SerializeElement(writer, serializeCollectionKey);
        }
    }

    /// <summary>
    /// Settings element
    /// </summary>
    public class SettingElement : ConfigurationElement
    {
        /// <summary>
        /// Type of Incoming files
        /// </summary>
        [ConfigurationProperty("incomingFileType", IsRequired=true)]
        public string IncomingFileType
        {
            get { return (string) base["incomingFileType"]; }
        }

        protected override bool IsModified()
        {
            return base.IsModified();
        }

        protected override bool SerializeElement(System.Xml.XmlWriter writer, bool serializeCollectionKey)
        {
            return base.SerializeElement(writer, serializeCollectionKey);
        }
    }

    /// <summary>
    /// Configuration collection of settings
    /// </summary>
    [ConfigurationCollection(typeof(SettingElement))]
    public class SettingCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// The setter replaces in place: an element already at the index is removed before the new
        /// one is inserted at that same position.
        /// </summary>
        public SettingElement this[int index]
        {
            get { return (SettingElement)BaseGet(index); }
            set { if (this.BaseGet(index) != null)
                    this.BaseRemoveAt(index);
                  this.BaseAdd(index, value);
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new SettingElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The incoming file type is the key, so two settings with the same type count as one
            // entry in the collection.
            return ((SettingElement) element).IncomingFileType;
        }
    }

    /// <summary>
    /// configuration collection of vendor
    /// </summary>
    [ConfigurationCollection(typeof(SettingElement))]
    public class VendorCollection : ConfigurationElementCollection
    {
        public VendorElement this[int index]
        {
            get { return (VendorElement)BaseGet(index); }
            set
            {
                if (this.BaseGet(index) != null)
                    this.BaseRemoveAt(index);
                this.BaseAdd(index, value);
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new VendorElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Vendors are keyed by name, so two vendors with the same name count as one entry.
            return ((VendorElement)element).Name;
        }
    }
}
