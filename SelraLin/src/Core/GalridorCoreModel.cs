/*
 * Entity Framework database-first context for the core data, exposing 15 DbSets over the entities
 * in this namespace. OnModelCreating throws, so the connection string must carry EF mapping
 * metadata. Only the string constructor turns off proxy creation, which disables lazy loading of
 * the virtual navigations on Orders, OpsClusters and related types.
 */
namespace SelraLin.Core
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;



    public partial class GalridorCoreModel : DbContext
    {
        public GalridorCoreModel()
            : base("name=GalridorCoreModel")
        {
        }

        /// <summary>
        /// Accepts a connection string or a name=... entry. Entities queried through this instance
        /// are plain objects whose navigations need Include or an explicit Load.
        /// </summary>
        public GalridorCoreModel(string connectionString)
            : base(connectionString)
        {
            this.Configuration.ProxyCreationEnabled = false;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF reaches this only when the connection string lacks mapping metadata. Throwing
            // stops EF from inferring a code-first model.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<ClientDatabase> ClientDatabase { get; set; }
        public virtual DbSet<GlobalSettings> GlobalSettings { get; set; }
        public virtual DbSet<OpsClusterAssignments> OpsClusterAssignments { get; set; }
        public virtual DbSet<OpsClusters> OpsClusters { get; set; }
        public virtual DbSet<OpsLog> OpsLog { get; set; }
        public virtual DbSet<OpsStatus> OpsStatus { get; set; }
        public virtual DbSet<OrderOptions> OrderOptions { get; set; }
        public virtual DbSet<Orders> Orders { get; set; }
        public virtual DbSet<OrdersCustomData> OrdersCustomData { get; set; }
        public virtual DbSet<OrdersCustomFields> OrdersCustomFields { get; set; }
        public virtual DbSet<OrderTasks> OrderTasks { get; set; }
        public virtual DbSet<OrderTypes> OrderTypes { get; set; }
        public virtual DbSet<SecurityPermissions> SecurityPermissions { get; set; }
        public virtual DbSet<ServicesLog> ServicesLog { get; set; }
        public virtual DbSet<SubOrders> SubOrders { get; set; }
    }
}
