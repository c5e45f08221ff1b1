using System.Collections.Generic;
using System.Windows.Forms;

namespace CynoVia.BOM.Forms
{
    /// <summary>
    /// Dialog over the business unit tree; SelectedUnitList holds the ids of the checked units.
    /// </summary>
    public partial class frmBusinessUnits : Form
    {
        /// <param name="isSingleSelection">When true only one unit can be checked at a time.</param>
        public frmBusinessUnits(bool isSingleSelection)
        {
            InitializeComponent();
            ucSelectBU1.RadioMode = isSingleSelection;
        }

        /// <summary>
        /// The ids of the checked business units.
        /// </summary>
        public List<int> SelectedUnitList
        {
            get { return ucSelectBU1.tlBusinessUnit.GetCheckedNodes(); }
        }

        /// <summary>
        /// Checks the unit of the given id and clears every other check.
        /// </summary>
        public void CheckBusinessUnit(int businessUnitID)
        {
            ucSelectBU1.tlBusinessUnit.CheckActiveBusinessUnit(businessUnitID);
        }
    }
}
