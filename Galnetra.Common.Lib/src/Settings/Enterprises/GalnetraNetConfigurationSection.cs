/*
 * Maps a custom configuration section to typed objects: enterprise server settings, client
 * credentials, a debug flag and a collection of monitored services. Each value is read and written
 * through the ConfigurationElement indexer under the XML name given in its ConfigurationProperty
 * attribute. The client password is kept encrypted in the stored value and handed to callers
 * decrypted by StringEncryption.
 */
using Galnetra.Common.Lib.Encryption;
using Galnetra.Lib.Settings.Enterprises;

namespace Galnetra.Common.Lib.Settings.Enterprises
{
    using System.Configuration;

    /// <summary>
    /// Represents the "GalnetraNetConfiguration" section in the .config file.
    /// </summary>
    public class GalnetraNetConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Initializes a new instance of the GalnetraNetConfigurationSection class.
        /// </summary>
        public GalnetraNetConfigurationSection()
            : base()
        {
            // Gives each property a fresh element object when the section is constructed.
            this.Enterprise = new EnterpriseServerConfiguration();
            this.ClientCredentials = new ClientCredentialsConfiguration();
            this.Debug = new DebugConfiguration();
            this.MonitoredServices = new MonitoredServicesConfigurationCollection();
        }

        [ConfigurationProperty("enterprise")]
        public EnterpriseServerConfiguration Enterprise
        {
            get { return (EnterpriseServerConfiguration)this["enterprise"]; }
            set { this["enterprise"] = value; }
        }

        [ConfigurationProperty("monitoredServices")]
        public MonitoredServicesConfigurationCollection MonitoredServices
        {
            get { return (MonitoredServicesConfigurationCollection)this["monitoredServices"]; }
            set { this["monitoredServices"] = value; }
        }

        /// <summary>
        /// XML names are case-sensitive, so this element must be written Debug with a capital
        /// letter, unlike its camel-case siblings.
        /// </summary>
        [ConfigurationProperty("Debug")]
        public DebugConfiguration Debug 
        {
            get { return (DebugConfiguration)this["Debug"]; }
            set { this["Debug"] = value; }
        }


        [ConfigurationProperty("clientCredentials")]
        public ClientCredentialsConfiguration ClientCredentials 
        {
            get { return (ClientCredentialsConfiguration)this["clientCredentials"]; }
            set { this["clientCredentials"] = value; }
        }


        public class EnterpriseServerConfiguration : ConfigurationElement
        {
            /// <summary>
            /// Holds a server name and two ports; the ports are typed int, so their attribute text
            /// must be an integer.
            /// </summary>
            [ConfigurationProperty("enterpriseServer")]
            public string EnterpriseServer
            {
                get { return (string)this["enterpriseServer"]; }
                set { this["enterpriseServer"] = value; }
            }

            [ConfigurationProperty("enterpriseServerPort")]
            public int EnterpriseServerPort
            {
                get { return (int)this["enterpriseServerPort"]; }
                set { this["enterpriseServerPort"] = value; }
            }

            [ConfigurationProperty("enterpriseResourcePort")]
            public int EnterpriseResourcePort
            {
                get { return (int)this["enterpriseResourcePort"]; }
                set { this["enterpriseResourcePort"] = value; }
            }
        }

        public class DebugConfiguration : ConfigurationElement
        {
            /// <summary>
            /// Verbose also uses a capitalised XML name, matching its parent Debug element.
            /// </summary>
            [ConfigurationProperty("Verbose")]
            public bool Verbose
            {
                get { return (bool)this["Verbose"]; }
                set { this["Verbose"] = value; }
            }
        }

        public class ClientCredentialsConfiguration : ConfigurationElement
        {
            [ConfigurationProperty("clientID")]
            public string ClientID
            {
                get { return (string)this["clientID"]; }
                set { this["clientID"] = value; }
            }

            /// <summary>
            /// The stored attribute holds the output of StringEncryption.Encrypt, not plain text,
            /// and every read passes it through Decrypt.
            /// </summary>
            [ConfigurationProperty("clientPassword")]
            public string ClientPassword
            {
                get { return StringEncryption.Decrypt((string)this["clientPassword"]); }
                // Encrypts before storing, so writing the property and saving the configuration
                // puts the encrypted form in the file.
                set { this["clientPassword"] = StringEncryption.Encrypt(value); }
            }


        }
    }
}
