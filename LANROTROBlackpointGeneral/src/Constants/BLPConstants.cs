namespace LANROTROBlackpointGeneral.Constants
{
    /// <summary>
    /// Names the programs give themselves.
    /// </summary>
    public static class BLPConstants
    {
        /// <summary>
        /// The product name, used where a program names itself (e.g. to the licence library).
        /// </summary>
        public const string BLACKPOINT = "Blackpoint";
    }
}
