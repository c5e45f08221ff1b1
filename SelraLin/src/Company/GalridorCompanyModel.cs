/*
 * Entity Framework database-first context for the company data, exposing 32 DbSets, one for each
 * entity class in this namespace. The model is never built from these classes, because
 * OnModelCreating throws. The connection string must therefore carry EF mapping metadata, whether
 * it comes from the named configuration entry or is passed to the second constructor. The two
 * constructors differ in one way: the string constructor turns off proxy creation. That also stops
 * lazy loading of the virtual navigation properties on Components, ObjectClass, Units,
 * SubComponents, SubComponentsCustomData and SubComponentsCustomFields.
 */
namespace SelraLin.Company
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public partial class GalridorCompanyModel : DbContext
    {
        /// <summary>
        /// Looks up the connection string named GalridorCompanyModel in the application
        /// configuration. It fails if no such entry exists. Proxy creation keeps EF's default here.
        /// </summary>
        public GalridorCompanyModel()
            : base("name=GalridorCompanyModel")
        {
        }

        /// <summary>
        /// Accepts either a full connection string or the name=... form, as DbContext does. Either
        /// one must resolve to an EF connection that carries model metadata.
        /// </summary>
        public GalridorCompanyModel(string connectionString)
            : base(connectionString)
        {
            // With proxies off, queried entities are plain instances. Virtual navigations are not
            // lazy-loaded and changes are found by snapshot comparison, so related rows need
            // Include or an explicit Load.
            this.Configuration.ProxyCreationEnabled = false;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF reaches this only when it tries to build a code-first model, which happens when
            // the connection string lacks mapping metadata. The exception stops that rather than
            // letting EF infer a model from the classes.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// EF assigns every DbSet property that has a public setter when the context is
        /// constructed, so none of these is null on a new context.
        /// </summary>
        public virtual DbSet<Activity> Activity { get; set; }
        public virtual DbSet<ActivityUse> ActivityUse { get; set; }
        public virtual DbSet<BOMPhase> BOMPhase { get; set; }
        public virtual DbSet<BOMUse> BOMUse { get; set; }
        public virtual DbSet<BusinessUnitLinks> BusinessUnitLinks { get; set; }
        public virtual DbSet<BusinessUnits> BusinessUnits { get; set; }
        public virtual DbSet<CalcRules> CalcRules { get; set; }
        public virtual DbSet<Category> Category { get; set; }
        public virtual DbSet<CompanySettings> CompanySettings { get; set; }
        public virtual DbSet<Components> Components { get; set; }
        public virtual DbSet<CustomCollectCodes> CustomCollectCodes { get; set; }
        public virtual DbSet<IgnoreMissingMaterials> IgnoreMissingMaterials { get; set; }
        public virtual DbSet<Location> Location { get; set; }
        public virtual DbSet<MasterOptions> MasterOptions { get; set; }
        public virtual DbSet<ObjectClass> ObjectClass { get; set; }
        public virtual DbSet<ObjectClassCustomParameters> ObjectClassCustomParameters { get; set; }
        public virtual DbSet<OptionCategory> OptionCategory { get; set; }
        public virtual DbSet<OptionLocation> OptionLocation { get; set; }
        public virtual DbSet<OptionSetSources> OptionSetSources { get; set; }
        public virtual DbSet<OptionStringConditions> OptionStringConditions { get; set; }
        public virtual DbSet<PackageInfo> PackageInfo { get; set; }
        public virtual DbSet<SecurityTypePermissionLink> SecurityTypePermissionLink { get; set; }
        public virtual DbSet<SecurityTypes> SecurityTypes { get; set; }
        public virtual DbSet<SecurityUsers> SecurityUsers { get; set; }
        public virtual DbSet<SecurityUserTypeLink> SecurityUserTypeLink { get; set; }
        public virtual DbSet<SpecialBlocks> SpecialBlocks { get; set; }
        public virtual DbSet<SubComponents> SubComponents { get; set; }
        public virtual DbSet<SubComponentsCustomData> SubComponentsCustomData { get; set; }
        public virtual DbSet<SubComponentsCustomFields> SubComponentsCustomFields { get; set; }
        public virtual DbSet<SubPackages> SubPackages { get; set; }
        public virtual DbSet<TableList> TableList { get; set; }
        public virtual DbSet<Units> Units { get; set; }
    }
}
