/*
 * Keeps monitored-service configuration elements for the .NET configuration system, keyed by
 * ServiceName. Add, Remove, the indexer and Find all go through the base collection.
 */
using System.Configuration;
using Galnetra.Common.Lib.Settings.Enterprises;

namespace Galnetra.Lib.Settings.Enterprises
{
    public class MonitoredServicesConfigurationCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new MonitoredServiceConfiguration();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // ServiceName is the key, so two elements with the same name count as one entry.
            // Remove looks elements up by this same key.
            return ((MonitoredServiceConfiguration)element).ServiceName;
        }

        public void Add(MonitoredServiceConfiguration monitoredService)
        {
            BaseAdd(monitoredService);
        }

        public void Remove(MonitoredServiceConfiguration monitoredService)
        {
            BaseRemove(monitoredService.ServiceName);
        }

        public MonitoredServiceConfiguration this[int index]
        {
            get { return (MonitoredServiceConfiguration)BaseGet(index); }
        }

        public MonitoredServiceConfiguration Find(string serviceName)
        {
            for (int i = 0; i < Count; i++)
            {
                // Scans by index using case-sensitive ordinal string equality. It returns null
                // when nothing matches, including when the collection is empty.
                MonitoredServiceConfiguration mSC = (MonitoredServiceConfiguration)BaseGet(i);
                if (mSC.ServiceName == serviceName)
                {
                    return mSC;
                }
            }

            return null;
        }

    }
}
