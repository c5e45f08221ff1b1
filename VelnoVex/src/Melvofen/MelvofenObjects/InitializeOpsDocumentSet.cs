/*
 * Declares InitializeOpsDocumentSet as a public class with no fields, properties or methods.
 */
using LANROTROBlackpointGeneral;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class InitializeOpsDocumentSet
    {
    }
}
