/*
 * Sends create, read, update and delete of Location records to one LocationDAC owned by the
 * instance; SaveChanges is a separate call that passes false.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RenlaDex.EntityFrameworkDAC.Company;
using SelraLin.Company;

namespace VelnoVex.Company
{
    public class LocationBC
    {
        #region Properties and Member Variables/Declarations
        /// <summary>
        /// Set only by ResetDAC from the constructor, so all methods of one instance use the same
        /// DAC.
        /// </summary>
        LocationDAC _dac;
        #endregion

        #region Constructor(s)
        public LocationBC()
        {
            ResetDAC();
        }
        #endregion

        #region Functions

        private void ResetDAC()
        {
            _dac = new LocationDAC();
        }

        public void Create(Location location)
        {
            _dac.Create(location);
        }

        public Location Read(int locationID)
        {
            // Finds the record by handing the DAC a predicate on LocationID; the result when
            // nothing matches depends on the DAC.
            return _dac.Read(loc => loc.LocationID == locationID);
        }

        public IEnumerable<Location> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(Location location)
        {
            _dac.Update(location);
        }

        public void Delete(Location location)
        {
            _dac.Delete(location);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
        #endregion
    }
}
