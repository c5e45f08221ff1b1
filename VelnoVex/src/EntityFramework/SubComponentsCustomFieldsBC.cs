/*
 * Wraps a SubComponentsCustomFieldsDAC and caches the full list of SubComponentsCustomFields in a
 * static field shared by every instance. Only ReadAll reads or refreshes that cache; Read by ID
 * and the write methods go directly to the DAC.
 */
using System.Collections.Generic;
using System.Linq;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class SubComponentsCustomFieldsBC
    {
         private SubComponentsCustomFieldsDAC _dac;
        /// <summary>
        /// Null until the first ReadAll; the ToList there takes a snapshot, so later calls return
        /// that same list.
        /// </summary>
        private static IEnumerable<SubComponentsCustomFields> _subComponentsCustomFields;

        public SubComponentsCustomFieldsBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new SubComponentsCustomFieldsDAC();
        }

        public void Create(SubComponentsCustomFields subComponentsCustomField)
        {
            _dac.Create(subComponentsCustomField);
        }

        public SubComponentsCustomFields Read(int id)
        {
            return _dac.Read(sc => sc.ID == id);
        }

        public IEnumerable<SubComponentsCustomFields> ReadAll(bool newData = false)
        {
            // Reloads when newData is true or nothing is cached yet; an empty table still leaves a
            // non-null list, so it is not reread.
            if(newData || _subComponentsCustomFields == null)
            {
                _subComponentsCustomFields = _dac.ReadAll().ToList();
            }

            return _subComponentsCustomFields;
        }

        public void Update(SubComponentsCustomFields subComponentsCustomField)
        {
            _dac.Update(subComponentsCustomField);
        }

        public void Delete(SubComponentsCustomFields subComponentsCustomField)
        {
            _dac.Delete(subComponentsCustomField);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
