namespace LANROTROBlackpointGeneral.ErrorControls
{
    /// <summary>
    /// Kinds of error log entries, most severe first: a lower value is more severe. The names are
    /// the Name column of the ErrorType table.
    /// </summary>
    public enum eErrorType
    {
        Critical,
        CriticalLogic,
        Error,
        SqlError,
        DataError,
        ConnectionError,
        unhandledException,
        Unknown_Error,
        HandledInternal,
        Warning,
        Message,
        Informational
    }
}
