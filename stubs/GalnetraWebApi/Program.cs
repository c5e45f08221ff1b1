// Stand-in for the estimating Web API server that Galnetra.WebApi.Client talks to (not in the
// project): starts WebApiServer on 127.0.0.1 and keeps it running until the process is stopped.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

[assembly: AssemblyVersion("1.0.0.0")]

namespace GalnetraWebApi
{
    /// <summary>
    /// mono GalnetraWebApi.exe --port N [--seed file.json] [--user company:name:password]...
    /// Without --seed it loads seed.json beside the program.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (!args.Contains("--seed"))
                args = args.Concat(new[] { "--seed", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json") }).ToArray();
            using (var server = WebApiServer.Start(args))
            {
                Console.WriteLine("Galnetra Web API stand-in listening on " + server.RootUri);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
