/*
 * Gives create, read, update and delete access to BusinessUnitLinks records by forwarding every
 * call to one BusinessUnitLinksDAC held by the instance; SaveChanges is a separate call that
 * passes false to that DAC.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RenlaDex.EntityFrameworkDAC.Company;
using SelraLin.Company;

namespace VelnoVex.Company
{
    public class BusinessUnitLinksBC
    {
        #region Properties and Member Variables/Declarations

        /// <summary>
        /// Only ResetDAC assigns this, and only the constructor calls ResetDAC, so it stays the
        /// same for the instance's lifetime.
        /// </summary>
        BusinessUnitLinksDAC _dac;

        #endregion

        #region Constructor(s)

        public BusinessUnitLinksBC()
        {
            ResetDAC();
        }
        #endregion

        #region Functions
        private void ResetDAC()
        {
            _dac = new BusinessUnitLinksDAC();
        }

        public void Create(BusinessUnitLinks businessUnitLink)
        {
            _dac.Create(businessUnitLink);
        }

        public BusinessUnitLinks Read(int businessUnitLinkID)
        {
            // Matches on BusinessUnitLinkID through a predicate passed to the DAC; what comes back
            // when no link matches is up to the DAC.
            return _dac.Read(buLink => buLink.BusinessUnitLinkID == businessUnitLinkID);
        }

        public IEnumerable<BusinessUnitLinks> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(BusinessUnitLinks businessUnitLink)
        {
            _dac.Update(businessUnitLink);
        }
        public void Delete(BusinessUnitLinks businessUnitLink)
        {
            _dac.Delete(businessUnitLink);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
        #endregion
    }
}
