/*
 * Forwards create, read, update and delete of CompanySettings records to a single
 * CompanySettingsDAC owned by the instance, with SaveChanges as a separate call that passes false.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RenlaDex.EntityFrameworkDAC.Company;
using SelraLin.Company;

namespace VelnoVex.Company
{
    public class CompanySettingsBC
    {
        #region Properties and Member Variables/Declarations
        /// <summary>
        /// Only ResetDAC sets this, and only from the constructor, so one instance always talks to
        /// the same DAC.
        /// </summary>
        CompanySettingsDAC _dac;
        #endregion

        #region Constructor(s)
        public CompanySettingsBC()
        {
            ResetDAC();
        }
        #endregion

        #region Functions

        private void ResetDAC()
        {
            _dac = new CompanySettingsDAC();
        }

        public void Create(CompanySettings companySettings)
        {
            _dac.Create(companySettings);
        }

        public CompanySettings Read(int companySettingsID)
        {
            // Matches on the ID property, so companySettingsID must be that key value; what comes
            // back when nothing matches depends on the DAC.
            return _dac.Read(cs => cs.ID == companySettingsID);
        }

        public IEnumerable<CompanySettings> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(CompanySettings companySettings)
        {
            _dac.Update(companySettings);
        }

        public void Delete(CompanySettings companySettings)
        {
            _dac.Delete(companySettings);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
        #endregion
    }
}
