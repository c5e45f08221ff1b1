using System.Collections.Generic;
using System.Linq;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    /// <summary>
    /// Holds a data-access component and an ID lookup of business units that is filled only by
    /// ReadAll.
    /// </summary>
    public class BusinessUnitsBC
    {
        private BusinessUnitsDAC _dac;
        /// <summary>
        /// Null until ReadAll runs; it is rebuilt in full on each ReadAll call.
        /// </summary>
        public Dictionary<int, BusinessUnits> BusinessUnitsDictionary { get; set; }

        public BusinessUnitsBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new BusinessUnitsDAC();
        }

        /// <summary>
        /// Create a new BusinessUnit
        /// </summary>
        /// <param name="businessUnit"></param>
        public void Create(BusinessUnits businessUnit)
        {
            _dac.Create(businessUnit);
        }

        /// <summary>
        /// Returns null for a null ID or an ID that is not in the lookup. ReadAll must have run
        /// first, or the lookup is null and the call throws.
        /// </summary>
        public BusinessUnits GetBusinessUnit(int? businessUnitID)
        {
            BusinessUnits result = null;
            if (!businessUnitID.HasValue) return result;

            bool success = BusinessUnitsDictionary.TryGetValue((int)businessUnitID, out result);
            return result;
        }

        /// <summary>
        /// Reads from the data store, not the lookup, taking the unit whose LevelID is 1 as the
        /// root.
        /// </summary>
        public BusinessUnits GetRootUnit()
        {
            // The result depends on how the data-access Read handles zero or several units at
            // level 1.
            BusinessUnits result = _dac.Read(bu => bu.LevelID == 1);
            return result;
        }

        /// <summary>
        /// Read a BusinessUnit
        /// </summary>
        /// <param name="businessUnitID"></param>
        /// <returns></returns>
        public BusinessUnits Read(int businessUnitID)
        {
            return _dac.Read(bu => bu.BusinessUnitID == businessUnitID);
        }

        /// <summary>
        /// Return all BusinessUnits
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BusinessUnits> ReadAll()
        {
            var items = _dac.ReadAll();
            BusinessUnitsDictionary = new Dictionary<int, BusinessUnits>();
            // Add throws if two units share an ID, leaving the lookup part-built.
            foreach (var item in items.ToList())
            {
                BusinessUnitsDictionary.Add(item.BusinessUnitID, item);
            }
            // Returns the data-access result, not the cached lookup.
            return items;
        }

        /// <summary>
        /// Update a BusinessUnit
        /// </summary>
        /// <param name="businessUnit"></param>
        public void Update(BusinessUnits businessUnit)
        {
            _dac.Update(businessUnit);
        }

        /// <summary>
        /// Delete a BusinessUnit
        /// </summary>
        /// <param name="businessUnit"></param>
        public void Delete(BusinessUnits businessUnit)
        {
            _dac.Delete(businessUnit);
        }

        /// <summary>
        /// Save the newly created, updated or deleted BusinessUnits to the data store
        /// </summary>
        /// <returns></returns>
        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
