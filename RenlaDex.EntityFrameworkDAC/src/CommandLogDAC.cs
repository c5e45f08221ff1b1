using System.Data.Services.Client;
using System.Linq.Expressions;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using LANROTRODatabaseWrapper;

namespace RenlaDex.EntityFrameworkDAC
{
    /// <summary>
    /// Represents functions that are accesable through EntityFramework for the CommandLog type
    /// </summary>
    public class CommandLogDAC : EntityFrameworkDAC<CommandLog>
    {
        /// <summary>
        /// Shares the base context setup, so the context is null when no service address is
        /// configured.
        /// </summary>
        public CommandLogDAC()
            : base()
        {
        }
    }
}
