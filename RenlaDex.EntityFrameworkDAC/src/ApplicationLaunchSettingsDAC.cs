using System.Linq.Expressions;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using LANROTRODatabaseWrapper;

namespace RenlaDex.EntityFrameworkDAC
{
    /// <summary>
    /// Represents functions that are accessible through EntityFramework for the ApplicationLaunchSettings type
    /// </summary>
    public class ApplicationLaunchSettingsDAC : EntityFrameworkDAC<ApplicationLaunchSettings>
    {
        /// <summary>
        /// Uses the base context, so every operation needs a configured data service address first.
        /// </summary>
        public ApplicationLaunchSettingsDAC()
            : base()
        {
        }
    }
}
