// Stand-in for the absent data service: the command line that starts it.
// mono DataService.exe --port N [--seed file]
namespace DataService
{
    using System;
    using System.Threading;

    /// <summary>
    /// Starts the data-service stand-in on 127.0.0.1 and runs until the process is stopped.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8089;
            string seed = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--seed")
                {
                    seed = args[i + 1];
                }
                else
                {
                    Console.Error.WriteLine("usage: DataService.exe --port N [--seed file]");
                    return 2;
                }
            }
            var host = new DataServiceHost(port, seed);
            host.Start();
            Console.WriteLine("Data service listening on " + host.BaseAddress);
            foreach (var root in new[] { DataServiceHost.GalridorRoot, DataServiceHost.CoreRoot, DataServiceHost.CompanyRoot })
            {
                Console.WriteLine("  " + host.BaseAddress + root + "/");
            }
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            host.Dispose();
            return 0;
        }
    }
}
