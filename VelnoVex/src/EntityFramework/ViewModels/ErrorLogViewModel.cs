/*
 * Carries one error-log entry for display: its text, type and time, where it arose (machine, user,
 * model, drawing file, main and sub function) and the client, service and database versions. Each
 * field is exposed through a plain get/set property.
 */
using System;

namespace VelnoVex.EntityFramework.ViewModels
{
    public class ErrorLogViewModel
    {
        private string _description;
        private string _subFunction;
        private string _mainFunction;
        private string _drawingFile;
        /// <summary>
        /// ErrorTime is a value type, so an entry that never sets it shows DateTime.MinValue, while
        /// unset string fields stay null.
        /// </summary>
        private DateTime _errorTime;
        private string _serviceVersion;
        private string _DatabaseVersion;
        private string _clientVersion;
        private string _userName;
        private string _machineName;
        private string _errorType;
        private string _modelName;
        /// <summary>
        /// This ID is copied as given; nothing here checks it against a stored log.
        /// </summary>
        private int _errorLogID;

        public int ErrorLogID
        {
            get { return _errorLogID; }
            set { _errorLogID = value; }
        }

        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }

        public string ErrorType
        {
            get { return _errorType; }
            set { _errorType = value; }
        }

        public string MachineName
        {
            get { return _machineName; }
            set { _machineName = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// The time is returned as stored, with no time-zone conversion in this class.
        /// </summary>
        public DateTime ErrorTime
        {
            get { return _errorTime; }
            set { _errorTime = value; }
        }

        public string ClientVersion
        {
            get { return _clientVersion; }
            set { _clientVersion = value; }
        }

        public string DatabaseVersion
        {
            get { return _DatabaseVersion; }
            set { _DatabaseVersion = value; }
        }

        public string ServiceVersion
        {
            get { return _serviceVersion; }
            set { _serviceVersion = value; }
        }

        public string DrawingFile
        {
            get { return _drawingFile; }
            set { _drawingFile = value; }
        }

        public string MainFunction
        {
            get { return _mainFunction; }
            set { _mainFunction = value; }
        }

        public string SubFunction
        {
            get { return _subFunction; }
            set { _subFunction = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
}
