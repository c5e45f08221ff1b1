/*
 * Routes OptionStringConditions create, read, update, delete and save requests to the one
 * OptionStringConditionsDAC that is built when the object is constructed. Records are found by
 * ConditionID rather than by a column named after the class. Saving is a separate call and passes
 * false.
 */
using System.Collections.Generic;
using SelraLin.Company;
using RenlaDex.EntityFrameworkDAC.Company;

namespace VelnoVex.Company
{
    public class OptionStringConditionsBC
    {
        /// <summary>
        /// The only DAC instance this class uses, assigned by ResetDAC from the constructor.
        /// </summary>
        OptionStringConditionsDAC _dac;

        public OptionStringConditionsBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new OptionStringConditionsDAC();
        }

        public void Create(OptionStringConditions optionStringCondition)
        {
            _dac.Create(optionStringCondition);
        }

        public OptionStringConditions Read(int optionStringConditionID)
        {
            // The key compared is ConditionID, so the argument must be a condition id.
            return _dac.Read(osc => osc.ConditionID == optionStringConditionID);
        }

        public IEnumerable<OptionStringConditions> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(OptionStringConditions optionStringCondition)
        {
            _dac.Update(optionStringCondition);
        }

        public void Delete(OptionStringConditions optionStringCondition)
        {
            _dac.Delete(optionStringCondition);
        }

        public void SaveChanges()
        {
            // Sends false, the value UnitsBC also uses by default for its
            // overrideExceptionHandling parameter.
            _dac.SaveChanges(false);
        }
    }
}
