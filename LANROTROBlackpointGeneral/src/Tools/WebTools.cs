namespace LANROTROBlackpointGeneral.Tools
{
    using System;

    public static class WebTools
    {
        /// <summary>
        /// Name of the user the program runs as.
        /// </summary>
        public static string GetWindowsUserName()
        {
            return Environment.UserName;
        }
    }
}
