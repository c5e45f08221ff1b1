/*
 * Passes monitor kill condition work straight through to a MonitorKillConditionsDAC created in the
 * constructor; Read matches a single condition on MonitorKillConditionsID.
 */
using System.Collections.Generic;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class MonitorKillConditionsBC
    {
        private MonitorKillConditionsDAC _dac;

        public MonitorKillConditionsBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new MonitorKillConditionsDAC();
        }

        public void Create(MonitorKillConditions killCondition)
        {
            _dac.Create(killCondition);
        }

        public MonitorKillConditions Read(int killConditionID)
        {
            return _dac.Read(condition => condition.MonitorKillConditionsID == killConditionID);
        }

        public IEnumerable<MonitorKillConditions> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(MonitorKillConditions killCondition)
        {
            _dac.Update(killCondition);
        }

        public void Delete(MonitorKillConditions killCondition)
        {
            _dac.Delete(killCondition);
        }

        /// <summary>
        /// Create, Update and Delete in this class only hand entities to the DAC. Calling this
        /// afterwards returns the DAC's Result, which can be tested as a bool, as the assignments
        /// code does with its own saves.
        /// </summary>
        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
