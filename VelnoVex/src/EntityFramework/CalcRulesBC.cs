using System.Collections.Generic;
using System.Linq;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    /// <summary>
    /// Holds one data-access component for calculation rules; lookups are built on request, not
    /// kept.
    /// </summary>
    public class CalcRulesBC
    {
        private CalcRulesDAC _dac;

        public CalcRulesBC()
        {
            ResetDAC();
        }


        private void ResetDAC()
        {
            _dac = new CalcRulesDAC();
        }

        /// <summary>
        /// Create a new CalcRule
        /// </summary>
        /// <param name="calcRule"></param>
        public void Create(CalcRules calcRule)
        {
            _dac.Create(calcRule);
        }

        /// <summary>
        /// Builds a new lookup by RuleId on each call, and keeps the first rule read when a RuleId
        /// repeats.
        /// </summary>
        public Dictionary<int, CalcRules> ReadAllIntoDictionary()
        {
            Dictionary<int, CalcRules> calcDictionary = new Dictionary<int, CalcRules>();
            IEnumerable<CalcRules> calcRules = ReadAll();
            foreach (CalcRules calcRule in calcRules.ToList())
            {
                // Add throws on a repeated RuleId; the catch drops that rule and goes on.
                try
                {
                    calcDictionary.Add(calcRule.RuleId, calcRule);
                }
                catch
                {
                }
            }
            return calcDictionary;
        }

        /// <summary>
        /// Read a CalcRule
        /// </summary>
        /// <param name="calcRuleID"></param>
        /// <returns></returns>
        public CalcRules Read(int calcRuleID)
        {
            // Matches on RuleId, the same key the lookup uses.
            return _dac.Read(cr => cr.RuleId == calcRuleID);
        }

        /// <summary>
        /// Return all CalcRules
        /// </summary>
        /// <returns></returns>
        public IEnumerable<CalcRules> ReadAll()
        {
            return _dac.ReadAll();
        }

        /// <summary>
        /// Update a CalcRule
        /// </summary>
        /// <param name="calcRule"></param>
        public void Update(CalcRules calcRule)
        {
            _dac.Update(calcRule);
        }

        /// <summary>
        /// Delete a CalcRule
        /// </summary>
        /// <param name="calcRule"></param>
        public void Delete(CalcRules calcRule)
        {
            _dac.Delete(calcRule);
        }

        /// <summary>
        /// Save the newly created, updated or deleted CalcRule to the data store
        /// </summary>
        /// <returns></returns>
        public Result SaveChanges()
        {
            // Writes every create, update and delete made through this instance since the last
            // save.
            return _dac.SaveChanges();
        }
    }
}
