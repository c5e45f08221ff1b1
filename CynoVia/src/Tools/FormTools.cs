using System.Xml;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using VelnoVex.ErrorControls;
using LANROTROBlackpointGeneral.ErrorControls;


namespace CynoVia.Tools
{
    /// <summary>
    /// Class FormTools.
    /// </summary>
    public static class FormTools
    {
        #region Layout Save
        /// <summary>
        /// Loads the layout.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="gridControl">The grid control.</param>
        /// <returns><c>true</c> if the layout file exists, <c>false</c> otherwise.</returns>
        public static bool LoadLayout(string fileName, GridControl gridControl)
        {
            // MainView is assumed to be a GridView; any other view type throws here.
            GridView gridView = (GridView)gridControl.MainView;
            // The filter is read before the restore, so a filter already on the grid survives a
            // layout that would replace it.
            string activeFilterText = gridView.ActiveFilterString;

            if (System.IO.File.Exists(fileName))
            {
                // The grid is initialised before restoring, so the layout is applied to a fully
                // built view.
                gridControl.ForceInitialize();
                try
                {
                    gridControl.MainView.RestoreLayoutFromXml(fileName);
                }
                catch (XmlException x)
                {
                    SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "FRMBASEOPTIONS", "LoadLayout", "Error restoring layout to grid.", x);
                }
                finally
                {
                    // Runs whether or not the XML was valid, so a broken file still leaves the
                    // previous filter in place.
                    if (!string.IsNullOrWhiteSpace(activeFilterText))
                    {
                        gridView.ActiveFilterString = activeFilterText;
                    }
                }
                // Returns true whenever the file exists, even if restoring failed.
                return true;
            }
            // A missing file leaves the grid as it was.
            return false;
        }

        /// <summary>
        /// Saves the layout.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="gridControl">The grid control.</param>
        public static void SaveLayout(string fileName, GridControl gridControl)
        {
            try
            {
                gridControl.MainView.SaveLayoutToXml(fileName);
            }
            catch (XmlException x)
            {
                // Only XML errors are logged; other exceptions, such as IO errors, reach the
                // caller.
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "FRMBASEOPTIONS", "SaveLayout", "Error saving grid's layout.", x);
            }
        }
        #endregion
    }
}
