using System.Collections.Generic;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    /// <summary>
    /// Holds one data-access component for business unit links, with no cached lookup.
    /// </summary>
    public class BusinessUnitLinksBC
    {
        private BusinessUnitLinksDAC _dac;

        public BusinessUnitLinksBC()
        {
            ResetDAC();
        }


        private void ResetDAC()
        {
            _dac = new BusinessUnitLinksDAC();
        }

        /// <summary>
        /// Create a new BusinessUnitLink
        /// </summary>
        /// <param name="businessUnitLink"></param>
        public void Create(BusinessUnitLinks businessUnitLink)
        {
            _dac.Create(businessUnitLink);
        }

        /// <summary>
        /// Read a BusinessUnitLink
        /// </summary>
        /// <param name="businessUnitLinkID"></param>
        /// <returns></returns>
        public BusinessUnitLinks Read(int businessUnitLinkID)
        {
            // Matches on BusinessUnitLinkID only.
            return _dac.Read(buLink => buLink.BusinessUnitLinkID == businessUnitLinkID);
        }

        /// <summary>
        /// Return all BusinessUnitLinks
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BusinessUnitLinks> ReadAll()
        {
            return _dac.ReadAll();
        }

        /// <summary>
        /// Update a BusinessUnitLink
        /// </summary>
        /// <param name="businessUnitLink"></param>
        public void Update(BusinessUnitLinks businessUnitLink)
        {
            _dac.Update(businessUnitLink);
        }

        /// <summary>
        /// Delete a BusinessUnitLink
        /// </summary>
        /// <param name="businessUnitLink"></param>
        public void Delete(BusinessUnitLinks businessUnitLink)
        {
            // Only marks the link for deletion; nothing is written until SaveChanges.
            _dac.Delete(businessUnitLink);
        }

        /// <summary>
        /// Save the newly created, updated or deleted BusinessUnitLink to the data store
        /// </summary>
        /// <returns></returns>
        public Result SaveChanges()
        {
            // Writes every create, update and delete made through this instance since the last
            // save.
            return _dac.SaveChanges();
        }
    }
}
