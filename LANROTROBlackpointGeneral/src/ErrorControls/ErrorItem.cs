namespace LANROTROBlackpointGeneral.ErrorControls
{
    using System;

    /// <summary>
    /// One error log entry before it is written: where it happened and what it says.
    /// </summary>
    public class ErrorItem
    {
        public ErrorItem(eErrorType errorType, string mainFunction, string subFunction, string description)
        {
            ErrorType = errorType;
            MainFunction = mainFunction;
            SubFunction = subFunction;
            Description = description;
        }

        /// <summary>
        /// The exception's message is appended to the description on a new line.
        /// </summary>
        public ErrorItem(eErrorType errorType, string mainFunction, string subFunction, string description, Exception exception)
            : this(errorType, mainFunction, subFunction, exception == null ? description : description + Environment.NewLine + exception.Message)
        {
        }

        public eErrorType ErrorType { get; set; }

        public string MainFunction { get; set; }

        public string SubFunction { get; set; }

        public string Description { get; set; }

        public string DrawingFile { get; set; } = string.Empty;

        public int? OrderId { get; set; }
    }
}
