using System;
using System.Reflection;
using System.Windows.Forms;

namespace CynoVia.Forms
{
    /// <summary>
    /// About box: the product name, version and copyright of this assembly.
    /// </summary>
    public partial class frmAbout : Form
    {
        /// <summary>
        /// When set before the form is shown, the form closes by itself after a few seconds, as
        /// at start-up.
        /// </summary>
        public bool Timer { get; set; }

        public frmAbout()
        {
            InitializeComponent();

            Assembly assembly = typeof(frmAbout).Assembly;
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));

            lblProduct.Text = product != null ? product.Product : assembly.GetName().Name;
            lblVersion.Text = string.Format("Version {0}", assembly.GetName().Version);
            lblCopyright.Text = copyright != null ? copyright.Copyright : string.Empty;
            Text = string.Format("About {0}", lblProduct.Text);
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            tmrClose.Enabled = Timer;
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            tmrClose.Enabled = false;
            Close();
        }
    }
}
