namespace Galnetra.Common.Datatypes
{
    /// <summary>
    /// Outcome of an API call: successful unless the caller records a failure.
    /// </summary>
    public class GalnetraApiResult
    {
        private bool result = true;

        public bool Result
        {
            get { return result; }
            set { result = value; }
        }

        public string ResultMessage { get; set; }

        public string ResultStackTrace { get; set; }
    }
}
