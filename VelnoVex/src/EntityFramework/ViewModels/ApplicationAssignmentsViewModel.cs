/*
 * Holds one application row for assignment screens: the launch target, start folder, arguments and
 * an optional settings ID, plus a selection flag and a session count.
 */
namespace VelnoVex.EntityFramework.ViewModels
{
    public class ApplicationAssignmentsViewModel
    {
        /// <summary>
        /// New rows start selected with zero sessions.
        /// </summary>
        private bool _select = true;
        private int _sessions = 0;

        public bool Select
        {
            get { return _select; }
            set { _select = value; }
        }

        public int Sessions
        {
            get { return _sessions; }
            set { _sessions = value; }
        }

        public string ApplicationName { get; set; }

        public string Target { get; set; }

        public string StartIn { get; set; }

        public string Arguments { get; set; }

        /// <summary>
        /// This is nullable, so a row can carry no settings ID.
        /// </summary>
        public int? ApplicationLaunchSettingsID { get; set; }
    }
}
