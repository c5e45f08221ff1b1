/*
 * Gives create, read, update, delete and save calls for Units through a UnitsDAC made for each
 * instance, and keeps the full unit list in a static cache that every instance shares. ReadAll
 * fills that cache on first use or when fresh data is asked for, and ReadAllIntoDictionary builds
 * on it. Read goes to the DAC directly and skips the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelraLin.Company;
using RenlaDex.EntityFrameworkDAC.Company;

namespace VelnoVex.Company
{
    public class UnitsBC
    {
        UnitsDAC _dac;
        /// <summary>
        /// Static, so one loaded list is shared by every UnitsBC. Create, Update and Delete leave
        /// it untouched, and only ReadAll(true) or a null cache triggers a reload.
        /// </summary>
        static IEnumerable<Units> _units;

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
            return _dac.Read(unit => unit.ID == unitID);
        }

        public Units Read(string unitID)
        {
            int id;
            // Any text that parses, such as "12", reads unit 12. Text that does not parse, or
            // null, returns null without querying.
            if (Int32.TryParse(unitID, out id))
            {
                return Read(id);
            }
            else
            {
                return null;
            }
        }

        public Dictionary<string, Units> ReadAllIntoDictionary()
        {
            Dictionary<string, Units> listOfUnits = new Dictionary<string, Units>();
            // Converts the list into a dictionary
            foreach (var item in ReadAll(false).ToList())
            {
                // Keys are the IDs as text, so ID 12 gives the key "12", the same form
                // Read(string) parses. Add throws if two units share an ID.
                listOfUnits.Add(item.ID.ToString(), item);
            }
            return listOfUnits;
        }

        public IEnumerable<Units> ReadAll(bool newData = false)
        {
            if (newData || _units == null)
            {
                // ToList runs the query once and stores the results, so later calls reuse them
                // instead of querying again.
                _units = _dac.ReadAll().ToList();
            }
            return _units;
        }

        public void Update(Units unit)
        {
            _dac.Update(unit);
        }

        public void Delete(Units unit)
        {
            _dac.Delete(unit);
        }

        /// <summary>
        /// Unlike the other classes, this lets the caller choose the flag sent to the DAC, with
        /// false as the default.
        /// </summary>
        public void SaveChanges(bool overrideExceptionHandling = false)
        {
            _dac.SaveChanges(overrideExceptionHandling);
        }
    }
}
