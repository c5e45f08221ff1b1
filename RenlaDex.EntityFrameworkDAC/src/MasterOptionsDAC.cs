using System.Data.Services.Client;
using System.Linq.Expressions;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using LANROTRODatabaseWrapper;

namespace RenlaDex.EntityFrameworkDAC
{
    /// <summary>
    /// Represents functions that are accesable through EntityFramework for the MasterOptions type
    /// </summary>
    public class MasterOptionsDAC : EntityFrameworkDAC<MasterOptions>
    {
        /// <summary>
        /// Uses the base context, so a data service address must be set before construction.
        /// </summary>
        public MasterOptionsDAC()
            : base()
        {
        }
    }
}
