using System;
using System.Data;
using System.IO;
using System.Reflection;
using CynoVia;
using CynoVia.BOM.Forms;
using CynoVia.Forms;
using Enterprise.Tests.DataAccess;
using LANROTROBlackpointGeneral;
using LANROTRODatabaseWrapper;
using SelraLin.EntityFramework;
using SyneTo.BOM;
using VelnoVex;
using VelnoVex.EntityFramework;
using VelnoVex.ErrorControls;
using VelnoVex.Settings;
using Xunit;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>
    /// Where the Material Manager tests begin: behind the licence check. The check stays in force
    /// and refuses (its stand-in always does), so the tests do what Startup.StartupStuff does once
    /// a licence is valid: the service address names the data-service stand-in,
    /// DatabaseServiceWrapper.Initalize, MasterData.Load and the settings reset.
    /// </summary>
    public static class BehindLicence
    {
        public static void Start(DataServiceFixture service)
        {
            service.Connect();
            Assert.True(MasterData.Load(true, true));
            GeneralSettings.ResetSettings();
        }

        /// <summary>
        /// The same on a data-service stand-in of the test's own, whose rows the test may change;
        /// dispose it and call <see cref="Start(DataServiceFixture)"/> to go back.
        /// </summary>
        public static DataServiceFixture StartOwnService()
        {
            var own = new DataServiceFixture();
            Start(own);
            return own;
        }

        /// <summary>
        /// The CAD host's project folder, made with the model's options (GARAGE and DECK), and
        /// MasterData's project files read from it.
        /// </summary>
        public static void MakeProjectFolder(string folder)
        {
            Directory.CreateDirectory(folder);
            var options = new DataTable("ModelOptions");
            options.Columns.Add("OptionName");
            options.Columns.Add("Description");
            options.Rows.Add("GARAGE", "Three-car garage");
            options.Rows.Add("DECK", "Rear deck");
            options.WriteXml(Path.Combine(folder, Definitions.FILENAME_MODELOPTIONS), XmlWriteMode.WriteSchema);
            MasterData.ProjectRootDirectory = folder;
        }

        /// <summary>
        /// Startup.StartupStuff's steps after its licence check, each the program's own code (its
        /// private steps called by name): the stored service address or the connection dialog,
        /// DatabaseServiceWrapper.Initalize, the data load, and the About box. Run on the UI thread.
        /// </summary>
        public static void StartupAfterLicence()
        {
            if (!GeneralSettings.LoadWebServiceAddressFromAppData())
            {
                StartupStep("OpenConnectionForm");
            }
            DatabaseServiceWrapper.Initalize();
            StartupStep("LoadData");
            frmAbout formAbout = new frmAbout();
            formAbout.Timer = true;
            formAbout.ShowDialog();
        }

        /// <summary>Runs a private step of Startup by name (on the UI thread).</summary>
        public static void StartupStep(string name)
        {
            typeof(Startup).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>
        /// The host's part for the error log (the CAD host loads it for its drawing's model; the
        /// standalone program does not): SBErrorLog.Load for the model of that name.
        /// </summary>
        public static Model LoadErrorLog(string modelName)
        {
            Model model = new ModelBC().CreateOrAttach(modelName, "/projects/" + modelName);
            SBErrorLog.Load(model, new UserBC().CreateOrAttach(Environment.UserName), new MachineBC().CreateOrAttach(Environment.MachineName), null, "1.0");
            return model;
        }

        /// <summary>
        /// Forgets the panel arrangement the last main window saved (in the user's folder, which
        /// the start made), so the next one opens with no panels and a toolbar button shows its
        /// panel rather than hiding it.
        /// </summary>
        public static void ClearPanelArrangement()
        {
            Directory.CreateDirectory(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER);
            File.Delete(Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "materialmanagersettings.xml"));
        }

        /// <summary>
        /// Opens the main window as MaterialManager.exe does (the standalone program over a new
        /// rollout BOM). Its start-up's licence check refuses; the window builds its panes over
        /// the data loaded behind the licence. Close it with <c>Ui.Run(window.Close)</c>.
        /// </summary>
        public static frmMaterialManager OpenMainWindow()
        {
            return Ui.Run(() =>
            {
                MasterData.RootProgram = MasterData.RootProgramType.STANDALONE;
                var window = new frmMaterialManager(new RolloutBOM(false), false);
                window.Show();
                return window;
            });
        }
    }
}
