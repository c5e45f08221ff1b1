using System.Linq.Expressions;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using LANROTRODatabaseWrapper;

namespace RenlaDex.EntityFrameworkDAC
{
    /// <summary>
    /// Represents functions that are accesable through EntityFramework for the MonitorDialogHandler type
    /// </summary>
    public class MonitorDialogHandlerDAC : EntityFrameworkDAC<MonitorDialogHandler>
    {
        /// <summary>
        /// Uses the base context, so every operation needs a configured data service address first.
        /// </summary>
        public MonitorDialogHandlerDAC()
            : base()
        {
        }
    }
}
