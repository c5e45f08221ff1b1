using System.Windows.Forms;

using System.IO;


namespace CynoVia.Tools
{
    public static class FileTools
    {
        public static DialogResult SelectDirectory(ref string path)
        {
            FolderBrowserDialog myFolderBrowserDialog = new FolderBrowserDialog();

            // An empty path leaves the dialog at its default folder.
            if (path != string.Empty)
            {
                if (Directory.Exists(path))
                {
                    myFolderBrowserDialog.SelectedPath = path;
                }
                else
                {
                    // When the path does not exist, the dialog starts at its parent folder, for
                    // example C:\a\b.txt opens at C:\a.
                    myFolderBrowserDialog.SelectedPath = Directory.GetParent(path).ToString();
                }
            }
            
            DialogResult result = myFolderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // path changes only on OK; when cancelled, the caller's value stays as it was.
                path = myFolderBrowserDialog.SelectedPath;
            }

            return result;
        }

        public static void OpenFileLocationExplorer(string fullFilePath)
        {
            // Quoting keeps paths with spaces as one argument.
            System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + fullFilePath + "\"");
        }
    }
}
