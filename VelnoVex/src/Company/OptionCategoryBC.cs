/*
 * Passes OptionCategory create, read, update, delete and save requests to the one
 * OptionCategoryDAC made by the constructor. Read looks records up by their string
 * OptionCategoryID. The writes are not followed by SaveChanges here, since that is a separate
 * call.
 */
using System.Collections.Generic;
using SelraLin.Company;
using RenlaDex.EntityFrameworkDAC.Company;

namespace VelnoVex.Company
{
    public class OptionCategoryBC
    {
        /// <summary>
        /// Assigned once through ResetDAC in the constructor and shared by every method of the
        /// instance.
        /// </summary>
        OptionCategoryDAC _dac;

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

        public OptionCategory Read(string optionCategoryID)
        {
            // Wraps the string id in a predicate on OptionCategoryID and lets the DAC run the
            // search.
            return _dac.Read(opCat => opCat.OptionCategoryID == optionCategoryID);
        }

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

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
    }
}
