/*
 * Lets callers create, read, update, delete and save OptionSetSources records through the one
 * OptionSetSourcesDAC that the constructor creates. Read selects by the integer ID column. Writes
 * and SaveChanges are separate calls, and SaveChanges passes false.
 */
using System.Collections.Generic;
using SelraLin.Company;
using RenlaDex.EntityFrameworkDAC.Company;

namespace VelnoVex.Company
{
    public class OptionSetSourcesBC
    {
        /// <summary>
        /// Created once in the constructor through ResetDAC and used by every method.
        /// </summary>
        OptionSetSourcesDAC _dac;

        public OptionSetSourcesBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new OptionSetSourcesDAC();
        }

        public void Create(OptionSetSources optionSetSource)
        {
            _dac.Create(optionSetSource);
        }

        public OptionSetSources Read(int optionSetSourceID)
        {
            // Selects the record whose ID equals the given integer, for example ID 5 for
            // optionSetSourceID 5.
            return _dac.Read(oss => oss.ID == optionSetSourceID);
        }

        public IEnumerable<OptionSetSources> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(OptionSetSources optionSetSource)
        {
            _dac.Update(optionSetSource);
        }

        public void Delete(OptionSetSources optionSetSource)
        {
            _dac.Delete(optionSetSource);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
    }
}
