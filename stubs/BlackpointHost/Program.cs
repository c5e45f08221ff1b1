// Stand-in for the CAD plug-in (a host program, not in the project): hosts BlackpointService on
// net.tcp://localhost:{port}/BP-Service-{pid} and keeps running until the process is stopped.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;

[assembly: AssemblyVersion("1.0.0.0")]

namespace BlackpointHost
{
    /// <summary>
    /// mono BlackpointHost.exe --port N [--pid P] [--drawing] [--busy]
    /// --pid names the process id in the address (default: this process); --drawing starts with a
    /// drawing active; --busy starts not quiescent.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string Value(string name) => args.SkipWhile(a => a != name).Skip(1).FirstOrDefault();

            int port = int.Parse(Value("--port") ?? "0");
            int? pid = Value("--pid") != null ? int.Parse(Value("--pid")) : (int?)null;

            using (var host = new BlackpointServiceHost(port, pid))
            {
                host.Service.DrawingActive = args.Contains("--drawing");
                host.Service.Quiescent = !args.Contains("--busy");
                host.Start();
                Console.WriteLine("Blackpoint service stand-in listening on " + host.Address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
