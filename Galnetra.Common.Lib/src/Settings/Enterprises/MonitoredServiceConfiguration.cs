/*
 * Describes one monitored service as a configuration element with four attributes, kept in the
 * base ConfigurationElement's value table. Enterprise.Initialize turns each one into a
 * MonitoredService, and Enterprise.Save adds new ones matched by name.
 */
using System;
using System.Configuration;
using System.ServiceModel;

namespace Galnetra.Common.Lib.Settings.Enterprises
{
    [Serializable]
    [ServiceKnownType(typeof(ConfigurationProperty))]
    public class MonitoredServiceConfiguration : ConfigurationElement
    {
        public MonitoredServiceConfiguration()
        {

        }

        /// <summary>
        /// The name in each ConfigurationProperty attribute must match the indexer key used in its
        /// getter and setter, since the base class resolves values by that name.
        /// </summary>
        [ConfigurationProperty("serviceName")]
        public string ServiceName
        {
            get { return (string)this["serviceName"]; }
            set { this["serviceName"] = value; }
        }

        [ConfigurationProperty("start")]
        public Boolean Start
        {
            get { return (Boolean)this["start"]; }
            set { this["start"] = value; }
        }

        [ConfigurationProperty("stop")]
        public Boolean Stop
        {
            get { return (Boolean)this["stop"]; }
            set { this["stop"] = value; }
        }

        [ConfigurationProperty("isprotected")]
        public Boolean IsProtected
        {
            get { return (Boolean)this["isprotected"]; }
            set { this["isprotected"] = value; }
        }

        /// <summary>
        /// Returns the service name so that lists and the debugger show the service by name.
        /// </summary>
        public override string ToString()
        {
            return ServiceName;
        }
    }
}
