/*
 * Wraps a SubComponentsCustomDataDAC and keeps a static cached list of all SubComponentsCustomData
 * rows that every instance shares. ReadAll fills that cache on first use or on request; Read and
 * the write methods go straight to the DAC and do not touch it.
 */
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System.Collections.Generic;
using System.Linq;

namespace VelnoVex.EntityFramework
{
    public class SubComponentsCustomDataBC
    {
        private SubComponentsCustomDataDAC _dac;
        /// <summary>
        /// Static, so shared by all instances; only ReadAll replaces it.
        /// </summary>
        private static IEnumerable<SubComponentsCustomData> _subComponentsCustomData;

        public SubComponentsCustomDataBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new SubComponentsCustomDataDAC();
        }

        public void Create(SubComponentsCustomData subComponentsCustomData)
        {
            _dac.Create(subComponentsCustomData);
        }

        public SubComponentsCustomData Read(int subComponentID, int fieldID)
        {           
            // A row is identified by the pair of sub-component ID and custom field ID.
            return _dac.Read(sccd => sccd.SubComponentID == subComponentID && sccd.SubComponentsCustomFieldsID == fieldID);            
        }
        
        public IEnumerable<SubComponentsCustomData> ReadAll(bool newData = false)
        {
            // Pass newData true after changes so the list reflects them; otherwise the first load
            // is returned again.
            if (newData || _subComponentsCustomData == null)
            {
                _subComponentsCustomData = _dac.ReadAll().ToList();
            }

            return _subComponentsCustomData;
        }

        public void Update(SubComponentsCustomData subComponentsCustomData)
        {
            _dac.Update(subComponentsCustomData);
        }

        public void Delete(SubComponentsCustomData subComponentsCustomData)
        {
            _dac.Delete(subComponentsCustomData);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
