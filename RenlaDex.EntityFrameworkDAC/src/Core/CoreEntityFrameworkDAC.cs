/*
 * Supplies the core context to the base DAC. Each constructor call builds a new
 * BlackpointCoreModel from the configured core address, or logs and leaves _context null when none
 * is set; no request headers are added.
 */
namespace RenlaDex.EntityFrameworkDAC.Core
{
    using LANROTROBlackpointGeneral.ErrorControls;

    using LANROTRODatabaseWrapper;

    public abstract class CoreEntityFrameworkDAC<T> : BaseEntityFrameworkDAC<T> where T : class
    {
        protected CoreEntityFrameworkDAC()
        {
            Initialize();
        }

        protected override void Initialize()
        {
            if (DatabaseServiceWrapper.CoreDataServiceAddress != null)
            {
                _context = new BlackpointCoreModel(DatabaseServiceWrapper.CoreDataServiceAddress.Uri);
            }
            else
            {
                ErrorLog.CreateEntryAndNotify(eErrorType.Error, "COREENTITYFRAMEWORKDAC", "Initialize", "WebServiceServer is not defined.");
            }
        }
    }
}
