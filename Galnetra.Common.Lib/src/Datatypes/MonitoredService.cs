namespace Galnetra.Common.Datatypes
{
    /// <summary>
    /// A Windows service the enterprise watches, with whether it may be started and stopped.
    /// </summary>
    public class MonitoredService
    {
        public MonitoredService(string serviceName, bool start, bool stop, bool isProtected)
        {
            ServiceName = serviceName;
            Start = start;
            Stop = stop;
        }

        public string ServiceName { get; private set; }
        public bool Start { get; private set; }
        public bool Stop { get; private set; }
    }
}
