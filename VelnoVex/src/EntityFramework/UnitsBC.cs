/*
 * Wraps a UnitsDAC and caches all Units in a static dictionary keyed by ID that every instance
 * shares. Reads are served from that cache, which ReadAll fills on first use or on request; writes
 * go to the DAC and leave the cache as it is.
 */
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelnoVex.EntityFramework
{
    public class UnitsBC
    {
        private UnitsDAC _dac;
        private static Dictionary<Int32, Units> UnitDictionary { get; set; }

        public UnitsBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new UnitsDAC();
        }

        public void Create(Units unit)
        {
            _dac.Create(unit);
        }

        public Units Read(int unitID)
        {
            // An empty cache counts as unloaded, so with no rows in the table every call reads it
            // again; a missing ID makes the indexer throw KeyNotFoundException.
            if(UnitDictionary == null || UnitDictionary.Count == 0)
            {
                ReadAll();
            }
            return UnitDictionary[unitID];
        }
        public Units Read(string unitID)
        {
            int intUnitID;
            // Non-numeric text such as "abc" returns null instead of throwing; "5" is read as unit
            // 5.
            if(Int32.TryParse(unitID,out intUnitID))
            {
                return Read(intUnitID);
            }
            else{return null;}
        }


        public Dictionary<Int32, Units> ReadAll(bool newData = false)
        {
            // newData swaps in a fresh dictionary, so callers holding the old one keep its old
            // contents.
            if(UnitDictionary == null || newData)
            {
                UnitDictionary = new Dictionary<Int32, Units>();
            }
            if (UnitDictionary != null && UnitDictionary.Count > 0 && !newData) 
            {
                return UnitDictionary;
            }
            else 
            {
                var units = _dac.ReadAll();
                
                UnitDictionary.Clear();
                foreach (Units unit in units.ToList())
                {
                    // Add throws ArgumentException on a repeated ID.
                    UnitDictionary.Add(unit.ID, unit);
                }

                return UnitDictionary;
            }        

        }

        public void Update(Units unit)
        {
            _dac.Update(unit);
        }

        public void Delete(Units unit)
        {
            _dac.Delete(unit);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }



    }
}
