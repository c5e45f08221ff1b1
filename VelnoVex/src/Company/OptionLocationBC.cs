/*
 * Forwards OptionLocation create, read, update, delete and save calls to the one OptionLocationDAC
 * that the constructor sets up. Lookups use the string OptionLocationID. Saving stays a separate
 * step, and it always passes false to the DAC.
 */
using System.Collections.Generic;
using SelraLin.Company;
using RenlaDex.EntityFrameworkDAC.Company;

namespace VelnoVex.Company
{
    public class OptionLocationBC
    {
        /// <summary>
        /// Built by ResetDAC during construction, so each instance works through its own DAC.
        /// </summary>
        OptionLocationDAC _dac;

        public OptionLocationBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new OptionLocationDAC();
        }

        public void Create(OptionLocation optionLocation)
        {
            _dac.Create(optionLocation);
        }

        public OptionLocation Read(string optionLocationID)
        {
            // Turns the string id into a predicate on OptionLocationID, which the DAC applies.
            return _dac.Read(opLoc => opLoc.OptionLocationID == optionLocationID);
        }

        public IEnumerable<OptionLocation> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(OptionLocation optionLocation)
        {
            _dac.Update(optionLocation);
        }

        public void Delete(OptionLocation optionLocation)
        {
            _dac.Delete(optionLocation);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
    }
}
