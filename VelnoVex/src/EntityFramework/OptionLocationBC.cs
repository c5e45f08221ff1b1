/*
 * Passes create, read, update, delete and save calls for OptionLocation rows straight to one
 * OptionLocationDAC per instance, with no caching.
 */
using System.Collections.Generic;

using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class OptionLocationBC
    {
        private OptionLocationDAC _dac;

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

        /// <summary>
        /// The key is a string, so the lookup is a string equality match on OptionLocationID rather
        /// than a numeric ID.
        /// </summary>
        public OptionLocation Read(string optionLocationID)
        {
            return _dac.Read(opLoc => opLoc.OptionLocationID == optionLocationID);
        }

        /// <summary>
        /// Returns the OptionLocationDAC result as is, without copying it into a list.
        /// </summary>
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

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
