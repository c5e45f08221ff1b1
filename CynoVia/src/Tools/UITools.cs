using System.Windows.Forms;

namespace CynoVia.Tools
{
    public class UITools
    {
        /// <summary>
        /// Gets the name of the file using a file save dialog.
        /// </summary>
        /// <param name="defaultFileName">Default name of the file.</param>
        /// <param name="filter">The filter.  Example - "AutoCAD Drawings(*.DWG)|*.DWG".</param>
        /// <param name="defaultExtension">The default extension, "dwg".</param>
        /// <param name="intitalDirectory">The intital directory to start with.</param>
        /// <returns>The Full path of the user seslected file.  Empty if not selected.</returns>
        public static string GetFileName(string defaultFileName, string filter, string defaultExtension, string intitalDirectory)
        {
            // Cancelling returns an empty string, not null.
            string fileName = "";

            SaveFileDialog frmSelectFileName = new SaveFileDialog();
            frmSelectFileName.InitialDirectory = intitalDirectory;
            frmSelectFileName.FileName = defaultFileName;
            frmSelectFileName.Filter = filter;
            frmSelectFileName.DefaultExt = defaultExtension;

            if (frmSelectFileName.ShowDialog() == DialogResult.OK)
            {
                fileName = frmSelectFileName.FileName;
            }
            return fileName;
        }

        #region Form Get File Name - To prevent Builder App from hanging.
        /// <summary>
        /// A static field carries the result from the close handler, so this method is not safe for
        /// concurrent or nested calls.
        /// </summary>
        static string _tempFileName = "";
        public static string GetFileName(bool CheckFileExists, string FileFilter, string HelpSection, string FormTitle, string defaultFile = "")
        {
            Toolbox.Forms.frmGetFileName frm = new Toolbox.Forms.frmGetFileName(FileFilter, HelpSection, FormTitle, defaultFile);
            frm._checkFileExists = CheckFileExists;
            frm.FormClosed += new FormClosedEventHandler(frmFileName_FormClosed);
            // ShowDialog blocks, so by the time it returns FormClosed has already stored the file
            // name.
            frm.ShowDialog();
            // This runs after the form has closed.
            frm.BringToFront();
            return _tempFileName;
        }

        static void frmFileName_FormClosed(object sender, FormClosedEventArgs e)
        {
            Toolbox.Forms.frmGetFileName frm = (Toolbox.Forms.frmGetFileName)sender;
            // Hidden at close time; the file name is copied before the form is released.
            frm.Visible = false;
            _tempFileName = frm.FileName;
        }
        #endregion
    }
}
