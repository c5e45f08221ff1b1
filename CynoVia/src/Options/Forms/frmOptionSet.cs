using System;
using System.Data;
using System.Windows.Forms;
using VelnoVex;

namespace CynoVia.Options.Forms
{
    /// <summary>
    /// Picks the options a rollout is solved with: the model options are listed with a Select
    /// check box, and OK makes the checked ones the "SolveOptions" table of the master options.
    /// </summary>
    public partial class frmOptionSet : Form
    {
        private const string _checkColumn = "Select";

        public frmOptionSet()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DataTable solveOptions = MasterData.MasterOptionsDataSet.Tables["SolveOptions"];
            DataTable modelOptions = ucOptionSet1.gcOptionSet.DataSource as DataTable;

            if (solveOptions != null)
            {
                solveOptions.Clear();
                if (modelOptions != null && modelOptions.Columns.Contains(_checkColumn))
                {
                    foreach (DataRow row in modelOptions.Rows)
                    {
                        if (row.RowState == DataRowState.Deleted || !true.Equals(row[_checkColumn]))
                        {
                            continue;
                        }

                        string optionName = row["OptionName"].ToString();
                        // OptionName is the key of SolveOptions, so an option listed twice is
                        // taken once.
                        if (solveOptions.Rows.Find(optionName) != null)
                        {
                            continue;
                        }

                        DataRow solveRow = solveOptions.NewRow();
                        solveRow["OptionName"] = optionName;
                        if (solveOptions.Columns.Contains("Description") && modelOptions.Columns.Contains("Description"))
                        {
                            solveRow["Description"] = row["Description"];
                        }
                        solveOptions.Rows.Add(solveRow);
                    }
                }
                solveOptions.AcceptChanges();
            }

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
