using System.Linq.Expressions;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using LANROTRODatabaseWrapper;

namespace RenlaDex.EntityFrameworkDAC
{
    /// <summary>
    /// Represents functions that are accesable through EntityFramework for the MonitorKillConditions type
    /// </summary>
    public class MonitorKillConditionsDAC : EntityFrameworkDAC<MonitorKillConditions>
    {
        /// <summary>
        /// Uses the base context, so every operation needs a configured data service address first.
        /// </summary>
        public MonitorKillConditionsDAC()
            : base()
        {
        }
    }
}
