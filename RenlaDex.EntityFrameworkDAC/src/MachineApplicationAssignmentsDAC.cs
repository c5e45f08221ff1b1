using System.Linq.Expressions;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using LANROTRODatabaseWrapper;

namespace RenlaDex.EntityFrameworkDAC
{
    /// <summary>
    /// Represents functions that are accesable through EntityFramework for the MachineApplicationAssignments type
    /// </summary>
    public class MachineApplicationAssignmentsDAC : EntityFrameworkDAC<MachineApplicationAssignments>
    {
        /// <summary>
        /// Uses the base context, so every operation needs a configured data service address first.
        /// </summary>
        public MachineApplicationAssignmentsDAC()
            : base() 
        {
        }
    }
}
