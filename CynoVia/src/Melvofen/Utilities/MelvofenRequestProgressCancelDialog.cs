using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CynoVia.Melvofen.Utilities
{
    /// <summary>
    /// This is a form that is used as a progress dialog when a Melvofen Request is long running.
    /// </summary>
    public partial class MelvofenRequestProgressCancelDialog : Form
    {
        // fields
        private Action _act;
        private string _progressText;

        // the action to do when we run the progress bar
        public Action WorkToDo
        {
            set { _act = value; }
        }

        // the status text that will update the lblProgress textbox in the form
        public string ProgressText
        {
            set
            {
                _progressText = value;
                // ReportProgress raises ProgressChanged on the thread that started the worker, so
                // the work can set this from the background thread and the label still changes on
                // the UI thread. This needs WorkerReportsProgress, which the designer sets to
                // true.
                bgworkerMelvofen.ReportProgress(0);
            }
        }

        /// <summary>
        /// The constructor used by all the Reports.
        /// </summary>
        /// <param name="progressText">The text to show in the progress dialog while progress bar is running.</param>
        /// <param name="workToDo">An action to do during a Melvofen Work, passed over from our C# Controllers</param>
        public MelvofenRequestProgressCancelDialog(string progressText, DoWorkEventHandler workToDo)
        {
            InitializeComponent();
            lblProgress.Text = progressText;
            bgworkerMelvofen.DoWork += workToDo;
        }
        
        /// <summary>
        /// An additional constructor that allows for title passing.
        /// </summary>
        /// <param name="title">The window title</param>
        /// <param name="progressText">The status text to display while doing highly generical long-running () => {} commands.</param>
        /// <param name="act">The action for the background worker</param>
        public MelvofenRequestProgressCancelDialog(string title, string progressText, Action act)
        {
            InitializeComponent();
            Text = title;
            lblProgress.Text = progressText;
            _act = act;
            bgworkerMelvofen.DoWork += MelvofenWork;
        }

        /// <summary>
        /// The background thread method to do the work in a more generalized way
        /// </summary>
        private void MelvofenWork(object sender, DoWorkEventArgs e)
        {
            // This runs on a background thread. The action must not touch the form's controls and
            // should report status through ProgressText.
            _act.Invoke();
        }

        /// <summary>
        /// This is called when the user hits the Cancel button, which will cancel the backgroundWorker Thread.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            lblProgress.Text = "Cancellation Pending...";
            // CancelAsync only sets CancellationPending, and the work stops only where it checks
            // that flag itself. Disabling the button keeps the request from being sent twice.
            bgworkerMelvofen.CancelAsync();
            btnCancel.Enabled = false;
        }

        /// <summary>
        /// This is hooked up to the background worker event and is called when the background work is done.
        /// It will close the dialog box automatically. 
        /// </summary>
        private void bgworkerMelvofen_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted is raised after success, cancellation or an exception in the
            // work, so the dialog closes in each case.
            Close();
        }

        /// <summary>
        /// Shown is invoked when the window is shown, so that is where we can start the background 
        /// worker, much like <code>$(document).ready()</code> in jQuery.
        /// </summary>
        private void MelvofenRequestProgressCancelDialog_Shown(object sender, EventArgs e)
        {
            // Starting here rather than in a constructor means Close from RunWorkerCompleted
            // always acts on a form that is already showing.
            bgworkerMelvofen.RunWorkerAsync();
        }

        /// <summary>
        /// This method is called by the bgworkerMelvofen.ReportProgress(0),
        /// which sets the status text box in the dialog to updated text.
        /// </summary>
        private void bgworkerMelvofen_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblProgress.Text = _progressText;
        }
    }
}
