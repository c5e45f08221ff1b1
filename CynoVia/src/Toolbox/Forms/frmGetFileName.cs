using System;
using System.IO;
using System.Windows.Forms;

namespace CynoVia.Toolbox.Forms
{
	/// <summary>
	/// Asks for a file name: typed in or chosen with the browse button. FileName stays empty
	/// unless the form is closed with OK.
	/// </summary>
	public partial class frmGetFileName : Form
	{
		/// <summary>
		/// True for a file to open (it must exist), false for a file to save.
		/// </summary>
		public bool _checkFileExists;

		private readonly string _filter;
		private readonly string _helpSection;

		public string FileName { get; private set; } = "";

		public frmGetFileName(string filter, string helpSection, string title, string defaultFile)
		{
			InitializeComponent();

			_filter = filter;
			_helpSection = helpSection;
			Text = title;
			tbxFileName.Text = defaultFile ?? "";
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			FileDialog dialog;
			if (_checkFileExists)
			{
				dialog = new OpenFileDialog { CheckFileExists = true };
			}
			else
			{
				dialog = new SaveFileDialog();
			}

			using (dialog)
			{
				dialog.Filter = _filter;
				dialog.Title = Text;
				if (tbxFileName.Text.Length > 0)
				{
					dialog.FileName = Path.GetFileName(tbxFileName.Text);
					string folder = Path.GetDirectoryName(tbxFileName.Text);
					if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
					{
						dialog.InitialDirectory = folder;
					}
				}

				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					tbxFileName.Text = dialog.FileName;
				}
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string fileName = tbxFileName.Text.Trim();
			if (fileName.Length == 0)
			{
				return;
			}

			if (_checkFileExists && !File.Exists(fileName))
			{
				MessageBox.Show(string.Format("File not found:\n{0}", fileName), Text);
				return;
			}

			FileName = fileName;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			MessageBox.Show(_helpSection, Text);
		}
	}
}
