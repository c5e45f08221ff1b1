/*
 * Gives the shared EntityFrameworkDAC base its CollectedPropertyDefinitionClassification entity
 * type; all reading and saving comes from that base unchanged.
 */
using System.Data.Services.Client;
using System.Linq.Expressions;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using LANROTRODatabaseWrapper;

namespace RenlaDex.EntityFrameworkDAC
{
    public class CollectedPropertyDefinitionClassificationDAC : EntityFrameworkDAC<CollectedPropertyDefinitionClassification>
    {
        public CollectedPropertyDefinitionClassificationDAC()
            : base()
        {
        }
    }
}
