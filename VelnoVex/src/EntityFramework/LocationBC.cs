/*
 * Passes create, read, update, delete and save calls for Location rows straight to one LocationDAC
 * per instance, with no caching.
 */
using System.Collections.Generic;

using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class LocationBC
    {
        private LocationDAC _dac;

        public LocationBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new LocationDAC();
        }

        public void Create(Location location)
        {
            _dac.Create(location);
        }

        /// <summary>
        /// Matches on LocationID; the result comes from LocationDAC.Read for that predicate.
        /// </summary>
        public Location Read(int locationID)
        {
            return _dac.Read(loc => loc.LocationID == locationID);
        }

        /// <summary>
        /// Returns the LocationDAC result as is, without copying it into a list.
        /// </summary>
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

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
