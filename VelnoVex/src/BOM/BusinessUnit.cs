/*
 * Pairs a business unit ID with a name. The ID constructor looks the name up in the BusinessUnits
 * table of MasterData's shared data set, while the parameterless constructor leaves both fields
 * unset.
 */
using LANROTROBlackpointGeneral;

namespace VelnoVex.BOM
{
    public class BusinessUnit
    {
        private int _businessUnitID;
        private string _name;

        /// <summary>
        /// Default bound property.
        /// </summary>
        public int BusinessUnitID
        {
            get { return _businessUnitID; }
            set { _businessUnitID = value; }
        }

        /// <summary>
        /// Default Name bound property.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public BusinessUnit()
        {
        }

        public BusinessUnit(int id)
        {
            _businessUnitID = id;
            SetNameFromId();
        }

        /// <summary>
        /// Each guard returns with the name left null, which ToString turns into an empty string.
        /// Rows.Find matches the unit ID against the table's primary key, so the table needs one.
        /// </summary>
        private void SetNameFromId()
        {
            if (MasterData.BusinessUnitDataSet == null) return;
            var surgicalGoal = MasterData.BusinessUnitDataSet.Tables["BusinessUnits"];
            if (surgicalGoal == null) return;
            if (surgicalGoal.Columns.Count == 0) return;

            var r = surgicalGoal.Rows.Find(_businessUnitID);
            if (r != null)
            {
                _name = r["Name"].ToString();
            }
        }

        public override string ToString()
        {
            // A name that is only whitespace also prints as an empty string.
            return string.IsNullOrWhiteSpace(_name) ? "" : _name.ToString();
        }
    }
}
