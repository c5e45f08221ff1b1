/*
 * Shows a small always-on-top progress window whose label reads the caller's text plus "value /
 * maximum" after each update. Constructing with a maximum of 0 marks the form indeterminate, and
 * its Load handler then switches the bar to a marquee. The wait cursor is set on construction and
 * load and reset when the form closes.
 */
using System;
using System.Windows.Forms;
using LANROTROBlackpointGeneral.Tools;

namespace CynoVia.Toolbox.Forms
{
	public partial class frmProgress : Form
	{
		/// <summary>
		/// Set only by the three-argument constructor when max is 0. The default constructor leaves
		/// it false.
		/// </summary>
		private bool _isIndeterminate;

		public string Label { get; set; } = "Progress...";

		public frmProgress()
		{
			InitializeComponent();
		}

		private void frmProgress_Load(object sender, EventArgs e)
		{
			// The constructor has already set Maximum to 0. This block restores a 0–100 range for
			// the marquee style.
			if (_isIndeterminate)
			{
				progressBar1.Style = ProgressBarStyle.Marquee;
				Application.EnableVisualStyles();
				progressBar1.Minimum = 0;
				progressBar1.Maximum = 100;
			}

			GeneralFormTools.SetWaitCursor();
		}

		public frmProgress(int step, int max, string label)
		{
			InitializeComponent();

			Label = label;
			lblProgressText.Text = label;

			if (max == 0)
			{
				_isIndeterminate = true;
			}

			progressBar1.Maximum = max;
			// A step of 0 would make PerformStep do nothing, so it becomes 1.
			progressBar1.Step = step == 0 ? 1 : step;

			GeneralFormTools.SetWaitCursor();
		}

		public void SetMaximum(int max)
		{
			progressBar1.Value = 0;
			progressBar1.Maximum = max;
		}

		public void SetValues(int value, int max)
		{
			SetValues(value, max, Label);
		}

		public void SetValues(int value, int max, string label)
		{
			// The maximum is assigned before the value. A value above it is lowered to it, so
			// SetValues(12, 10) shows 10 / 10.
			progressBar1.Maximum = max;

			if (value > max)
			{
				value = max;
			}

			progressBar1.Value = value;
			Label = label;

			BuildLabel();
		}

		public void SetLabel(string label)
		{
			Label = label;

			BuildLabel();
		}

		/// <summary>
		/// Moves the progress meter ahead by the number of steps specified in the Step property.
		/// </summary>
		public void PerformStep()
		{
			progressBar1.PerformStep();
			BuildLabel();
		}

		/// <summary>
		/// Moves the progress meter ahead by the number of steps specified in the Step property.
		/// </summary>
		public void PerformStep(string label)
		{
			// When indeterminate, only the caller's text is shown, with no count, and the bar is
			// not stepped.
			Label = label;
			if (!_isIndeterminate)
			{
				PerformStep();
			}
			else
			{
				lblProgressText.Text = Label;
				Refresh();
			}
		}

		public void PerformStep(string label, bool step)
		{
			Label = label;
			// With step false, the label is only stored. It appears at the next BuildLabel call.
			if (step)
			{
				PerformStep();
			}
		}

		private void BuildLabel()
		{
			// For example, label "Copying" at value 3 of 10 gives "Copying   3 / 10". Refresh
			// repaints it at once.
			var labelText =
				$"{Label}   {progressBar1.Value} / {progressBar1.Maximum}";
			lblProgressText.Text = labelText;
			Refresh();
		}

		private void frmProgress_FormClosed(object sender, FormClosedEventArgs e)
		{
			GeneralFormTools.ResetCursor();
		}
	}
}
