// Stand-in for the web portal that VelnoVex.Melvofen talks to (not in the project): starts
// PortalServer on 127.0.0.1 and keeps it running until the process is stopped.
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace MelvofenPortal
{
    /// <summary>
    /// mono MelvofenPortal.exe --port N [--token T] [--seed file.json]
    /// Without --seed it loads PortalSeed.json beside the program.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (!args.Contains("--seed"))
                args = args.Concat(new[] { "--seed", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PortalSeed.json") }).ToArray();
            using (var server = PortalServer.Start(args))
            {
                Console.WriteLine("Web portal stand-in listening on " + server.RootUri);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
