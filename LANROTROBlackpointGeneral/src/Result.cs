namespace LANROTROBlackpointGeneral
{
    /// <summary>
    /// Outcome of an operation: Success starts false, Message carries the reason of a failure.
    /// Converts to bool, so callers can write <c>if (!result)</c>.
    /// </summary>
    public class Result
    {
        public bool Success { get; set; }

        public string Message { get; set; } = string.Empty;

        public static implicit operator bool(Result result)
        {
            return result != null && result.Success;
        }
    }

    /// <summary>
    /// Result that also hands back the data the operation produced.
    /// </summary>
    public class Result<T> : Result
    {
        public T Data { get; set; }
    }
}
