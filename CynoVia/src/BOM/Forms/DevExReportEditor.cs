using System;
using System.IO;
using System.Windows.Forms;
using LANROTROBlackpointGeneral;
using VelnoVex.Settings;

namespace CynoVia.BOM.Forms
{
    /// <summary>
    /// Editor of a report layout file (.repx): opens the rollout report chosen with Select Report
    /// Format, or another file, and saves the edited layout.
    /// </summary>
    public partial class DevExReportEditor : Form
    {
        private const string _reportFilter = "Report files (*.repx)|*.repx|All files (*.*)|*.*";
        private string _fileName = string.Empty;

        public DevExReportEditor()
        {
            InitializeComponent();
        }

        private void DevExReportEditor_Load(object sender, EventArgs e)
        {
            string reportFile = GeneralSettings.GetUserSettingValue(Definitions.UserSettingsKey.RolloutReport);
            if (!string.IsNullOrEmpty(reportFile) && File.Exists(reportFile))
            {
                OpenReport(reportFile);
            }
        }

        private void OpenReport(string fileName)
        {
            tbxLayout.Text = File.ReadAllText(fileName);
            _fileName = fileName;
            Text = string.Format("Report Editor - {0}", Path.GetFileName(fileName));
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = _reportFilter, FilterIndex = 1 })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenReport(dialog.FileName);
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_fileName))
            {
                btnSaveAs_Click(sender, e);
                return;
            }
            File.WriteAllText(_fileName, tbxLayout.Text);
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = _reportFilter, FilterIndex = 1, FileName = Path.GetFileName(_fileName) })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    File.WriteAllText(dialog.FileName, tbxLayout.Text);
                    _fileName = dialog.FileName;
                    Text = string.Format("Report Editor - {0}", Path.GetFileName(_fileName));
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
