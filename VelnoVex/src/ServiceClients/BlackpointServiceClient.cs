/*
 * Static wrappers that call one IBlackpointService operation over net.tcp, addressed by a process
 * ID. Each public method resolves the endpoint with GetUri and runs a single service call inside
 * NetTcpService.Use. It then copies Success and Message from the Result that Use returns. The
 * typed variants capture the call's return value in a local from inside the lambda and return it
 * as Data. If the service call does not complete, Data keeps the local's initial value: false, an
 * empty string or 0.
 */
using System;
using System.ServiceModel;

using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Services;
using SelraLin.EntityFramework;
using VelnoVex.EntityFramework;

namespace VelnoVex.ServiceClients
{
    public static class BlackpointServiceClient
    {
        public static Result RunOpsMode(int acadProcessId)
        {
            var result = NetTcpService<IBlackpointService>.Use(
                service =>
                {
                    service.RunOpsMode();
                },
                GetUri(acadProcessId)
            );

            return result;
        }

        public static Result<bool> IsDrawingActive(int acadProcessId)
        {
            bool isDrawingActive = false;

            var result = NetTcpService<IBlackpointService>.Use(
                service =>
                {
                    isDrawingActive = service.IsDrawingActive();
                },
                GetUri(acadProcessId)
            );

            // Read Data only together with Success: Data of false can mean an inactive drawing or
            // a call that never ran.
            Result<bool> result2 = new Result<bool> { Success = result.Success, Message = result.Message, Data = isDrawingActive };

            return result2;
        }

        public static Result<bool> IsQuinescent(int acadProcessId)
        {
            bool isQuinescent = false;

            var result = NetTcpService<IBlackpointService>.Use(
                service =>
                {
                    isQuinescent = service.IsQuiescent();
                },
                GetUri(acadProcessId)
            );

            Result<bool> result2 = new Result<bool> { Success = result.Success, Message = result.Message, Data = isQuinescent };

            return result2;
        }

        public static Result<string> GetProcessExecutableLocation(int acadProcessId)
        {
            string executableLocation = "";

            var result = NetTcpService<IBlackpointService>.Use(
                service =>
                {
                    executableLocation = service.GetProcessExecutableLocation();
                },
                GetUri(acadProcessId)
            );

            Result<string> result2 = new Result<string> { Success = result.Success, Message = result.Message, Data = executableLocation };

            return result2;
        }

        public static Result<int> RunTest(int acadProcessId)
        {
            int testValue = 0;

            var result = NetTcpService<IBlackpointService>.Use(
                service =>
                {
                    testValue = service.TestMe();
                },
                GetUri(acadProcessId)
            );

            Result<int> result2 = new Result<int> { Success = result.Success, Message = result.Message, Data = testValue };

            return result2;
        }

        private static Uri GetUri(int processId)
        {
            // Looks up the port registered for the process ID and builds an address on localhost
            // with path BP-Service- plus that ID. Example: port 8001 and process 4120 give path
            // BP-Service-4120 on port 8001.
            var pprojBC = new ProcessPortMappingsBC();
           
            ProcessPortMappings process = pprojBC.ReadByProcessID(processId);

            // With no mapping the method returns null, and that null is what Use receives as the
            // address.
            if (process == null)
            {
                return null;
            }

            return new Uri($"net.tcp://localhost:{process.PortNumber}/BP-Service-{processId}");
        }
    }
}
