namespace LANROTRODatabaseWrapper
{
    /// <summary>
    /// Where the data service is and which company's data the company requests work on.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Base address of the host services, e.g. http://127.0.0.1:8089; the data-service roots
        /// lie under it (see DatabaseServiceWrapper.Initalize).
        /// </summary>
        public static string WebServiceAddress { get; set; }

        /// <summary>
        /// Sent as the CompanyName header of every company request.
        /// </summary>
        public static string Company { get; set; } = string.Empty;
    }
}
