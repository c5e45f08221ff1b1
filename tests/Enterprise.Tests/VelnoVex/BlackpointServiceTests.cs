using System;
using BlackpointHost;
using Enterprise.Tests.DataAccess;
using SelraLin.EntityFramework;
using VelnoVex.EntityFramework;
using VelnoVex.ServiceClients;
using Xunit;

namespace Enterprise.Tests.BusinessLayer
{
    /// <summary>The CAD host service client against the stand-in host, found through the process's port mapping in the data service.</summary>
    [Collection("DataService")]
    public sealed class BlackpointServiceTests : IDisposable
    {
        private const int CadProcess = 4242;
        private readonly BlackpointServiceHost _host = new BlackpointServiceHost(0, CadProcess).Start();

        public BlackpointServiceTests(DataServiceFixture service)
        {
            service.Connect();
            // The plug-in registers the port it listens on for its process on this machine.
            var mappings = new ProcessPortMappingsBC();
            mappings.Create(new ProcessPortMappings { ProcessID = CadProcess, PortNumber = _host.Port, MachineName = Environment.MachineName });
            mappings.SaveChanges();
        }

        public void Dispose()
        {
            var mappings = new ProcessPortMappingsBC();
            mappings.DeleteByMachineNameAndProcessID(Environment.MachineName, CadProcess);
            mappings.SaveChanges();
            _host.Dispose();
        }

        [Fact]
        public void BlackpointService_AnswersEachCallOfTheMappedProcess()
        {
            var test = BlackpointServiceClient.RunTest(CadProcess);
            Assert.True(test.Success, test.Message);
            Assert.Equal(1, test.Data);
            Assert.False(BlackpointServiceClient.IsDrawingActive(CadProcess).Data);
            _host.Service.DrawingActive = true;
            Assert.True(BlackpointServiceClient.IsDrawingActive(CadProcess).Data);

            Assert.True(BlackpointServiceClient.IsQuinescent(CadProcess).Data);
            Assert.True(BlackpointServiceClient.RunOpsMode(CadProcess).Success);
            Assert.True(_host.Service.OpsMode);
            var busy = BlackpointServiceClient.IsQuinescent(CadProcess);
            Assert.True(busy.Success);
            Assert.False(busy.Data);
            Assert.EndsWith(".exe", BlackpointServiceClient.GetProcessExecutableLocation(CadProcess).Data);
            Assert.Equal(7, _host.Service.Calls);
        }

        [Fact]
        public void BlackpointService_FailsForAProcessWithoutMappingOrListener()
        {
            var unmapped = BlackpointServiceClient.IsDrawingActive(CadProcess + 1);
            Assert.False(unmapped.Success);
            Assert.Equal("Service connection failed: Uri is null.", unmapped.Message);

            _host.Dispose();
            var closed = BlackpointServiceClient.GetProcessExecutableLocation(CadProcess);
            Assert.False(closed.Success);
            Assert.Equal("", closed.Data);
        }
    }
}
