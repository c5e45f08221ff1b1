/*
 * Adds a constructor that takes a connection string and turns off proxy creation, so entities it
 * loads are plain instances whose virtual navigations are not lazy-loaded.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Entity;

    public partial class BlackpointModel : DbContext
    {
        public BlackpointModel(string connectionString)
            : base(connectionString)
        {
            Configuration.ProxyCreationEnabled = false;
            
        }
    }
}
