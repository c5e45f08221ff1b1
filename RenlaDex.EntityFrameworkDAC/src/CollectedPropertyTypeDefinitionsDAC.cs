using System.Data.Services.Client;
using System.Linq.Expressions;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using LANROTRODatabaseWrapper;

namespace RenlaDex.EntityFrameworkDAC
{
    /// <summary>
    /// Represents functions that are accesable through EntityFramework for the CollectedPropertyTypeDefinitions type
    /// </summary>
    public class CollectedPropertyTypeDefinitionsDAC : EntityFrameworkDAC<CollectedPropertyTypeDefinitions>
    {
        /// <summary>
        /// Uses the base context, so a data service address must be set before construction of this
        /// instance runs.
        /// </summary>
        public CollectedPropertyTypeDefinitionsDAC()
            : base()
        {
        }
    }
}
