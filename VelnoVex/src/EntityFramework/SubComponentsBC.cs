/*
 * Wraps a SubComponentsDAC for SubComponents records and adds two in-memory views over the whole
 * table: a list for one package and a dictionary keyed by the ID as a string. Both load every row
 * through ReadAll before working on it, while Read and the predicate overload of ReadAll pass
 * their filters to the DAC.
 */
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelnoVex.EntityFramework
{
    public class SubComponentsBC
    {
        private SubComponentsDAC _dac;

        public SubComponentsBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new SubComponentsDAC();
        }

        public void Create(SubComponents subComponent)
        {
            _dac.Create(subComponent);
        }

        public List<SubComponents> ReadByPackageId(int packageID)
        {
            // Loads the whole table and filters in memory by PackageID; an unknown package yields
            // an empty list, not null.
            var subComponents = ReadAll().ToList();
            var foundSubComponents = new List<SubComponents>();
            foundSubComponents = subComponents.Where(z => z.PackageID == packageID).ToList();
            return foundSubComponents;
        }

        public Dictionary<String, SubComponents> ReadAllIntoDictionary()
        {
            // Keys are SubComponentID.ToString(), so callers look up with the decimal string form,
            // e.g. "42" for ID 42; Dictionary.Add throws ArgumentException if two rows give the
            // same key.
            var subComponentDict = new Dictionary<String, SubComponents>();
            var Components = ReadAll().ToList();

            foreach (var component in Components)
            {
                subComponentDict.Add(component.SubComponentID.ToString(), component);
            }

            return subComponentDict;
        }

        public SubComponents Read(int subComponentID)
        {
            return _dac.Read(subComponent => subComponent.SubComponentID == subComponentID);
        }

        public IEnumerable<SubComponents> ReadAll()
        {
            return _dac.ReadAll();
        }

        public IEnumerable<SubComponents> ReadAll(System.Linq.Expressions.Expression<Func<SubComponents, bool>> predicate)
        {
            return _dac.ReadAll(predicate);
        }

        public void Update(SubComponents subComponent)
        {
            _dac.Update(subComponent);
        }

        public void Delete(SubComponents subComponent)
        {
            _dac.Delete(subComponent);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
