/*
 * Forwards create, read, update and delete of BusinessUnits records to a single BusinessUnitsDAC
 * created with the instance, and offers SaveChanges as a separate call that passes false to it.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RenlaDex.EntityFrameworkDAC.Company;
using SelraLin.Company;

namespace VelnoVex.Company
{
    public class BusinessUnitsBC
    {
        #region Properties and Member Variables/Declarations
        /// <summary>
        /// Assigned through ResetDAC from the constructor alone, so one DAC serves every method of
        /// an instance.
        /// </summary>
        BusinessUnitsDAC _dac;
        #endregion

        #region Constructor(s)
        public BusinessUnitsBC()
        {
            ResetDAC();
        }
        #endregion

        #region Functions

        private void ResetDAC()
        {
            _dac = new BusinessUnitsDAC();
        }

        public void Create(BusinessUnits businessUnit)
        {
            _dac.Create(businessUnit);
        }

        public BusinessUnits Read(int businessUnitID)
        {
            // Filters on BusinessUnitID through a predicate handed to the DAC; what comes back
            // when nothing matches depends on the DAC.
            return _dac.Read(bu => bu.BusinessUnitID == businessUnitID);
        }

        public IEnumerable<BusinessUnits> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(BusinessUnits businessUnit)
        {
            _dac.Update(businessUnit);
        }

        public void Delete(BusinessUnits businessUnit)
        {
            _dac.Delete(businessUnit);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
        #endregion
    }
}
