// Stand-in for the CAD plug-in's NetTcp service host (a host program, not in the project): opens a
// ServiceHost for BlackpointService at net.tcp://localhost:{port}/BP-Service-{pid}, the address and
// binding that VelnoVex.ServiceClients.NetTcpService uses.
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Description;
using LANROTROBlackpointGeneral.Services;

namespace BlackpointHost
{
    /// <summary>
    /// Hosts one <see cref="BlackpointService"/>. Port 0 takes a free loopback port; the process id
    /// in the address defaults to this process's id. Sessions are served one after another.
    /// </summary>
    public class BlackpointServiceHost : IDisposable
    {
        private readonly ServiceHost _host;

        public BlackpointService Service { get; } = new BlackpointService();
        public int Port { get; }
        public int ProcessId { get; }
        public Uri Address { get; }

        public BlackpointServiceHost(int port = 0, int? processId = null)
        {
            Port = port != 0 ? port : FreePort();
            using (var process = Process.GetCurrentProcess())
                ProcessId = processId ?? process.Id;
            Address = new Uri($"net.tcp://localhost:{Port}/BP-Service-{ProcessId}");

            NetTcpBinding tcp = new NetTcpBinding();
            tcp.TransferMode = TransferMode.Buffered;
            tcp.Security.Mode = SecurityMode.None;

            // Mono's listener binds every interface when the listen host is "localhost" and the
            // host's first address otherwise, so it listens on 127.0.0.1 under the same address.
            _host = new ServiceHost(Service);
            _host.AddServiceEndpoint(typeof(IBlackpointService), tcp, Address,
                new Uri($"net.tcp://127.0.0.1:{Port}/BP-Service-{ProcessId}"));
            // One session at a time: Mono's listener at times drops a connection that arrives while
            // the previous session is closing, and that client then waits for ever.
            _host.Description.Behaviors.Add(new ServiceThrottlingBehavior { MaxConcurrentSessions = 1 });
        }

        /// <summary>
        /// Opens the host and returns it.
        /// </summary>
        public BlackpointServiceHost Start()
        {
            _host.Open();
            return this;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            if (_host.State == CommunicationState.Opened)
                _host.Close();
            else
                _host.Abort();
        }
    }
}
