namespace LANROTROBlackpointGeneral.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    /// <summary>
    /// This machine and its processes.
    /// </summary>
    public static class NetworkTools
    {
        /// <summary>
        /// Ids of the running AutoCAD processes (acad).
        /// </summary>
        public static List<int> GetAcadProcessIds()
        {
            return Process.GetProcessesByName("acad").Select(p => p.Id).ToList();
        }

        public static int GetActiveProcessId()
        {
            return Process.GetCurrentProcess().Id;
        }

        public static string GetMachineName()
        {
            return Environment.MachineName;
        }
    }
}
