/*
 * Passes create, read, update, delete and save calls for OptionCategory rows straight to one
 * OptionCategoryDAC per instance, with no caching.
 */
using System.Collections.Generic;

using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class OptionCategoryBC
    {
        private OptionCategoryDAC _dac;

        public OptionCategoryBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new OptionCategoryDAC();
        }

        public void Create(OptionCategory optionCategory)
        {
            _dac.Create(optionCategory);
        }

        /// <summary>
        /// The key is a string, so the lookup is a string equality match on OptionCategoryID rather
        /// than a numeric ID.
        /// </summary>
        public OptionCategory Read(string optionCategoryID)
        {
            return _dac.Read(opCat => opCat.OptionCategoryID == optionCategoryID);
        }

        /// <summary>
        /// Returns the OptionCategoryDAC result as is, without copying it into a list.
        /// </summary>
        public IEnumerable<OptionCategory> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(OptionCategory optionCategory)
        {
            _dac.Update(optionCategory);
        }

        public void Delete(OptionCategory optionCategory)
        {
            _dac.Delete(optionCategory);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
