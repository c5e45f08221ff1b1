using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LANROTROBlackpointGeneral;
using VelnoVex.Melvofen;
using VelnoVex.Melvofen.MelvofenObjects;
using VelnoVex.Settings;

namespace CynoVia.Melvofen.Utilities
{
    /// <summary>
    /// Lists the portal releases of the project's active model; ReleaseFullId is the one picked
    /// when the dialog closes with OK.
    /// </summary>
    public partial class MelvofenPickReleaseDialog : Form
    {
        private List<Release> _releases = new List<Release>();

        public MelvofenPickReleaseDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The full id of the picked release; empty until OK is pressed on a release.
        /// </summary>
        public string ReleaseFullId { get; private set; } = string.Empty;

        private void MelvofenPickReleaseDialog_Load(object sender, EventArgs e)
        {
            string modelFullId = GeneralSettings.GetProjectSettingValue(Definitions.ProjectSettingsKey.MelvofenActiveModelFullID);
            lblModel.Text = string.Format("Releases of model {0}:", modelFullId);

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                _releases = MelvofenAPI.GetReleaseList("Model", modelFullId) ?? new List<Release>();
            }
            catch (Exception ex)
            {
                _releases = new List<Release>();
                MessageBox.Show(string.Format("The releases could not be read from the portal.\n{0}", ex.Message), Text);
            }
            Cursor.Current = Cursors.Default;

            lbxReleases.Items.Clear();
            foreach (Release release in _releases)
            {
                lbxReleases.Items.Add(string.Format("{0}  (version {1})  {2}", release.Name, release.Version, release.ReleaseFullId));
            }
            btnOK.Enabled = false;
        }

        private void lbxReleases_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = lbxReleases.SelectedIndex >= 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lbxReleases.SelectedIndex < 0)
            {
                return;
            }
            ReleaseFullId = _releases[lbxReleases.SelectedIndex].ReleaseFullId;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
