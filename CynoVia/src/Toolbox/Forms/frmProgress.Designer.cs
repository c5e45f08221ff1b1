namespace CynoVia.Toolbox.Forms
{
	partial class frmProgress
	{
		private System.ComponentModel.IContainer components = null;

		public System.Windows.Forms.ProgressBar progressBar1;
		public System.Windows.Forms.Label lblProgressText;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.lblProgressText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(15, 72);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(399, 23);
			this.progressBar1.TabIndex = 0;
			// 
			// lblProgressText
			// 
			this.lblProgressText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblProgressText.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProgressText.Location = new System.Drawing.Point(12, 9);
			this.lblProgressText.Name = "lblProgressText";
			this.lblProgressText.Size = new System.Drawing.Size(402, 60);
			this.lblProgressText.TabIndex = 1;
			this.lblProgressText.Text = "Progress........................................";
			this.lblProgressText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmProgress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(426, 107);
			this.Controls.Add(this.lblProgressText);
			this.Controls.Add(this.progressBar1);
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProgress";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Progress";
			this.TopMost = true;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmProgress_FormClosed);
			this.Load += new System.EventHandler(this.frmProgress_Load);
			this.ResumeLayout(false);
		}
	}
}
