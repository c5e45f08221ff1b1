using System;

using CynoVia.Tools;
using CynoVia.Events;
using CynoVia.Forms;

using VelnoVex;
using LANROTRODatabaseWrapper;
using VelnoVex.Settings;
using CynoVia.Toolbox.Forms;


namespace CynoVia
{
    /// <summary>
    /// Class CynoVia.StartUp.
    /// </summary>
    public static class Startup
    {
        /// <summary>
        /// Do the stuff that has to happen during startup
        /// </summary>
        public static void StartupStuff()
        {
            // Nothing below runs without a valid base licence, so no connection dialog, data load
            // or about box appears in that case.
            if (Tools.LicenseTool.CheckValidBaseLicense())
            {
                // When no stored service address can be loaded, the user is asked for one before
                // the wrapper is initialised, so initialisation sees the chosen address.
                if (!GeneralSettings.LoadWebServiceAddressFromAppData())
                {
                    OpenConnectionForm();
                }
                DatabaseServiceWrapper.Initalize();
                

                // Loading shared data needs the initialised service wrapper, so this stays after
                // Initalize.
                LoadData();
                frmAbout formAbout = new frmAbout();
                // Timer is set before ShowDialog because the dialog blocks until it closes.
                formAbout.Timer = true;
                formAbout.ShowDialog();
            }
        }

        /// <summary>
        /// Handles the ProjectSettingChange_Received event of the ProjectSettings control / Forms.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ProjectSettingsSaveEventArgs" /> instance containing the event data.</param>
        public static void ProjectSettingChange_Received(object sender, ProjectSettingsSaveEventArgs e)
        {

        }

        /// <summary>
        /// Loads the data.
        /// </summary>

        private static void LoadData()
        {
            //if not a valid database, connect
            if (!IsValidServiceDatabase())
            {
                frmSettingDatabaseConnection frm = new frmSettingDatabaseConnection();
                frm.SaveEvent += new EventHandler<ProjectSettingsSaveEventArgs>(ProjectSettingChange_Received);
                frm.ShowDialog();
            } 
          
            // On a successful load the settings are reset and the method returns; any failure
            // falls through to the connection dialog.
            if (MasterData.Load(true, true))
            {
                GeneralSettings.ResetSettings();
                return;
            }
            else
            {
                OpenConnectionForm();
            }
        }


        /// <summary>
        /// Determines whether the connected database is a valid database for SMPDBlackpoint.
        /// </summary>
        public static bool IsValidServiceDatabase()
        {
            string databaseName = "";
            string serverName = "";
            string status = "";
            DatabaseServiceWrapper.ServiceDatabaseInfo(ref databaseName, ref serverName, ref status);

            // Only the exact status text "GOOD" counts as valid; any other value, including the
            // empty initial one, means invalid.
            return (status == "GOOD");
        }

        /// <summary>
        /// Opens the connection form.
        /// </summary>
        private static void OpenConnectionForm()
        {
            frmSettingDatabaseConnection frm = new frmSettingDatabaseConnection();
            frm.SaveEvent += new EventHandler<ProjectSettingsSaveEventArgs>(ProjectSettingChange_Received);
            // The form is shown modally, so startup waits here until the user closes it.
            frm.WarnAboutDataRefresh = true;
            frm.ShowDialog();
        }          
    }
}
