using System;
using System.ServiceProcess;

namespace Galnetra.Common.Lib.WindowsServices
{
    /// <summary>
    /// Works on services of the local machine by service name. The Can and Is checks return false
    /// instead of throwing when the service is missing or cannot be queried.
    /// </summary>
    static public class WindowsServiceController
    {
        /// <summary>
        /// Determines if the service is stopped and can be started.
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        static public bool CanStartService(string serviceName)
        {
            try
            {
                ServiceController controller = new ServiceController(serviceName);
                if (controller.Status != ServiceControllerStatus.Stopped)
                    return false; // now, can't be started
            }
            catch
            {
                return false; // exception thrown, can't be started
            }

            return true; // conditions all met, can be started.
        }

        /// <summary>
        /// Determines if the service is running and can be stopped
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        static public bool CanStopService(string serviceName)
        {
            try
            {
                ServiceController controller = new ServiceController(serviceName);
                if (controller.Status != ServiceControllerStatus.Running)
                    return false; // now, can't be stopped 
            }
            catch
            {
                return false; // exception thrown, can't be stopped
            }

            return true; // conditions all met, can be stopped
        }

        /// <summary>
        /// Determines if the service is running
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns>True if is running, false if not</returns>
        static public bool IsServiceRunning(string serviceName)
        {
            try
            {
                ServiceController controller = new ServiceController(serviceName);
                return controller.Status == ServiceControllerStatus.Running;
            }
            catch
            {
                return false;
            }            
        }

        /// <summary>
        /// Every exception is swallowed, including a failed start and a timeout, so the service may
        /// not be running on return. Check with IsServiceRunning if that matters.
        /// </summary>
        static public void StartService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Exceptions and timeouts are swallowed, so the service may still be running on return.
        /// </summary>
        static public void StopService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stop and start share one timeout budget. For example, with 30000 ms, a stop taking 12000
        /// ms leaves 18000 ms for the start. If Stop throws or times out, the start is skipped.
        /// </summary>
        static public void RestartService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                // The difference of two TickCount values stays correct across its wraparound
                // because the subtraction wraps too.
                int millisec1 = Environment.TickCount;
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);

                // count the rest of the timeout
                int millisec2 = Environment.TickCount;
                timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds - (millisec2 - millisec1));

                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch
            {
            }
        }
    }
}
