/*
 * Forwards create, read, update and delete calls to one OptionStringConditionsDAC and also keeps
 * an in-memory lookup keyed by ConditionID. ReadAll rebuilds that lookup on every call, and
 * GetOptionStringCondition reads only from it. So ReadAll must run first, and database changes are
 * not seen until ReadAll runs again.
 */
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System.Collections.Generic;
using System.Linq;

namespace VelnoVex.EntityFramework
{
    public class OptionStringConditionsBC
    {
        private OptionStringConditionsDAC _dac;

        public Dictionary<int, OptionStringConditions> OptionStringCondtitionDictionary { get; set; }

        public OptionStringConditionsBC() => ResetDAC();

        private void ResetDAC() => _dac = new OptionStringConditionsDAC();

        public void Create(OptionStringConditions optionStringCondition) => _dac.Create(optionStringCondition);
        public OptionStringConditions GetOptionStringCondition(int? conditionID)
        {
            OptionStringConditions returnValue = null;
            // A null ID returns null without touching the dictionary; otherwise TryGetValue leaves
            // null on a miss.
            if (!conditionID.HasValue)
                return returnValue;

            OptionStringCondtitionDictionary.TryGetValue(conditionID.Value, out returnValue);
            return returnValue;

        }
        public OptionStringConditions Read(int optionStringConditionID) => _dac.Read(osc => osc.ConditionID == optionStringConditionID);
        public IEnumerable<OptionStringConditions> ReadAll() 
        {
            var returnValue = _dac.ReadAll();

            // A new dictionary replaces the old one, so rows removed since the last call drop out.
            // Add throws if two rows share a ConditionID.
            OptionStringCondtitionDictionary = new Dictionary<int, OptionStringConditions>();

            foreach (var item in returnValue.ToList())
            {
                OptionStringCondtitionDictionary.Add(item.ConditionID, item);
            }

            return returnValue;
        }
        public void Update(OptionStringConditions optionStringCondition) => _dac.Update(optionStringCondition);
        public void Delete(OptionStringConditions optionStringCondition) => _dac.Delete(optionStringCondition);
        public Result SaveChanges() => _dac.SaveChanges();

    }
}
