using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using LANROTROBlackpointGeneral;
using VelnoVex.Tools;

namespace CynoVia.Options.Forms
{
    /// <summary>
    /// Tries an option string: the user ticks the options of the string that are chosen and
    /// the form tells whether the string holds for that choice.
    /// </summary>
    public partial class frmCheckOptionString : Form
    {
        public frmCheckOptionString()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The option string being checked.
        /// </summary>
        public string OptionString
        {
            get { return tbxOptionString.Text; }
            set { tbxOptionString.Text = value ?? string.Empty; }
        }

        private void tbxOptionString_TextChanged(object sender, EventArgs e)
        {
            // Options still named in the string keep their ticks.
            var chosen = new List<string>();
            foreach (object item in clbOptions.CheckedItems)
            {
                chosen.Add(item.ToString());
            }

            clbOptions.Items.Clear();
            foreach (object option in OptionStringTools.ReturnOptionsUsedInString(OptionString.Replace("/", " ")))
            {
                string name = option.ToString();
                if (name == "(" || name == ")" || name == Definitions.OPTNAME_ALWAYS || name == Definitions.OPTNAME_NEVER)
                {
                    continue;
                }
                clbOptions.Items.Add(name, chosen.Contains(name));
            }
            lblResult.Text = string.Empty;
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            if (!OptionStringTools.IsValidOptionString(OptionString))
            {
                lblResult.Text = "The option string is not valid.";
                return;
            }

            var selectedOptions = new ArrayList();
            foreach (object item in clbOptions.CheckedItems)
            {
                selectedOptions.Add(item.ToString());
            }

            Result result = OptionStringTools.SolveOptionString(OptionString, selectedOptions, true);
            if (!result.Success && !string.IsNullOrEmpty(result.Message))
            {
                lblResult.Text = result.Message;
            }
            else if (result.Success)
            {
                lblResult.Text = "PASSES with the checked options.";
            }
            else
            {
                lblResult.Text = "FAILS with the checked options.";
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
