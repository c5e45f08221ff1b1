// Stand-in for the CAD plug-in's IBlackpointService (a host program, not in the project): the service
// object that each running plug-in hosts over NetTcp, reporting the state of this stand-in process.
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using LANROTROBlackpointGeneral.Services;

namespace BlackpointHost
{
    /// <summary>
    /// One instance answers every call (<see cref="InstanceContextMode.Single"/>), so state set
    /// through one call or by the host shows in later calls. A drawing is active and the host is
    /// quiescent (idle) as <see cref="DrawingActive"/> and <see cref="Quiescent"/> say; the host
    /// program sets them from its options and a test sets them directly.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class BlackpointService : IBlackpointService
    {
        private int _calls;

        /// <summary>
        /// Whether a drawing is open and active; IsDrawingActive reports it.
        /// </summary>
        public volatile bool DrawingActive;

        /// <summary>
        /// Whether the host has no work running; IsQuiescent reports it. RunOpsMode clears it.
        /// </summary>
        public volatile bool Quiescent = true;

        /// <summary>
        /// Set once RunOpsMode has been called; the host then runs ops work and is busy (not
        /// quiescent) until it is marked quiescent again.
        /// </summary>
        public volatile bool OpsMode;

        /// <summary>
        /// The number of service calls answered so far, this one included.
        /// </summary>
        public int Calls => _calls;

        private int Count() => Interlocked.Increment(ref _calls);

        public void RunOpsMode()
        {
            Count();
            OpsMode = true;
            Quiescent = false;
        }

        public bool IsDrawingActive()
        {
            Count();
            return DrawingActive;
        }

        public bool IsQuiescent()
        {
            Count();
            return Quiescent;
        }

        /// <summary>
        /// The full path of the executable this process runs: the entry assembly (BlackpointHost.exe,
        /// or the test runner when hosted in a test), since under Mono the process's main module is
        /// mono itself; BlackpointHost.exe where the entry assembly is not known (a test runner's
        /// own application domain).
        /// </summary>
        public string GetProcessExecutableLocation()
        {
            Count();
            return (Assembly.GetEntryAssembly() ?? typeof(BlackpointService).Assembly).Location;
        }

        /// <summary>
        /// Returns the number of calls this service has answered, this one included, so each call
        /// gives one more than the last.
        /// </summary>
        public int TestMe() => Count();
    }
}
