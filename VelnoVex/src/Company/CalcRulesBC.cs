/*
 * Passes create, read, update and delete of CalcRules records to one CalcRulesDAC held by the
 * instance; SaveChanges is separate and passes false.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RenlaDex.EntityFrameworkDAC.Company;
using SelraLin.Company;

namespace VelnoVex.Company
{
    public class CalcRulesBC
    {
        #region Properties and Member Variables/Declarations
        /// <summary>
        /// Set only by ResetDAC during construction, so the same DAC handles every call on an
        /// instance.
        /// </summary>
        CalcRulesDAC _dac;
        #endregion

        #region Constructor(s)
        public CalcRulesBC()
        {
            ResetDAC();
        }
        #endregion

        #region Functions

        private void ResetDAC()
        {
            _dac = new CalcRulesDAC();
        }

        public void Create(CalcRules calcRule)
        {
            _dac.Create(calcRule);
        }

        public CalcRules Read(int calcRuleID)
        {
            // The key compared here is RuleId, so calcRuleID must hold a RuleId value; the DAC
            // decides what comes back when no record matches.
            return _dac.Read(cr => cr.RuleId == calcRuleID);
        }

        public IEnumerable<CalcRules> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(CalcRules calcRule)
        {
            _dac.Update(calcRule);
        }

        public void Delete(CalcRules calcRule)
        {
            _dac.Delete(calcRule);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
        #endregion
    }
}
