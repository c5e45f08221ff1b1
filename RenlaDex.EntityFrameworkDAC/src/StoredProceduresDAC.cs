/*
 * Wraps three stored-procedure calls on a GalridorModel context that the constructor builds once
 * from the wrapper's data service address; each method takes the first row of its result.
 */
using LANROTRODatabaseWrapper;
using System.Linq;

namespace RenlaDex.EntityFrameworkDAC
{
    public class StoredProceduresDAC
    {
        private GalridorModel _context;

        public StoredProceduresDAC()
        {
            Initialize();
        }

        protected void Initialize()
        {
            // With no address configured, _context stays null for this instance.
            if (DatabaseServiceWrapper.EntityFrameworkDataServiceAddress != null)
            {
                _context = new GalridorModel(DatabaseServiceWrapper.EntityFrameworkDataServiceAddress.Uri);
            }
        }

        public string GetCoreDatabaseVersion()
        {
            // An empty result gives an empty string; exceptions propagate.
            return _context.sp_DatabaseVersion().FirstOrDefault() ?? string.Empty;
        }

        public string GetCoreDatabaseVersionApparent()
        {
            try
            {
                // Any failure, including a missing context, yields an empty string.
                return _context.sp_DatabaseVersion_Apparent().FirstOrDefault() ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        public int DeleteErrorLogForModel(int modelID)
        {
            // An empty result gives 0, the default for int.
            return _context.DeleteErrorLogForModel(modelID).FirstOrDefault();
        }
    }
}
