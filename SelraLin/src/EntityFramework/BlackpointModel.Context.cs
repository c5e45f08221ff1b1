/*
 * Entity Framework context for a database-first model: it exposes one DbSet per mapped table or
 * view, and wraps stored procedures plus one composable model function. The parameterless
 * constructor finds its connection by the name BlackpointModel in configuration, while the other
 * partial part adds a constructor taking a connection string. The wrappers reach the underlying
 * ObjectContext by casting to IObjectContextAdapter. Nullable arguments are turned into typed
 * parameters with no value, so each call still sends every parameter the procedure expects.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    using System.Linq;
    
    public partial class BlackpointModel : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework look the connection up by that name in
        /// configuration and throw if no such entry exists, instead of treating the text as a
        /// connection string.
        /// </summary>
        public BlackpointModel()
            : base("name=BlackpointModel")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // OnModelCreating runs only when the context builds its model from the classes by
            // convention; throwing here makes that path fail at once, so the connection string
            // must carry the model metadata from which the mapping is loaded instead.
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// Every set is virtual, so a derived context can override any of them; each property name
        /// is also the name of the set the model maps.
        /// </summary>
        public virtual DbSet<Activity> Activity { get; set; }
        public virtual DbSet<ActivityUse> ActivityUse { get; set; }
        public virtual DbSet<BOMPhase> BOMPhase { get; set; }
        public virtual DbSet<BOMUse> BOMUse { get; set; }
        public virtual DbSet<BOMUseOptionStrings> BOMUseOptionStrings { get; set; }
        public virtual DbSet<BusinessUnitLinks> BusinessUnitLinks { get; set; }
        public virtual DbSet<BusinessUnits> BusinessUnits { get; set; }
        public virtual DbSet<CalcRules> CalcRules { get; set; }
        public virtual DbSet<Category> Category { get; set; }
        public virtual DbSet<CollectedItemDefinitions> CollectedItemDefinitions { get; set; }
        public virtual DbSet<CollectedPropertyDefinitionClassification> CollectedPropertyDefinitionClassification { get; set; }
        public virtual DbSet<CollectedPropertyDefinitions> CollectedPropertyDefinitions { get; set; }
        public virtual DbSet<CollectedPropertyTypeDefinitions> CollectedPropertyTypeDefinitions { get; set; }
        public virtual DbSet<CollectedSourcePrograms> CollectedSourcePrograms { get; set; }
        public virtual DbSet<CompanySettings> CompanySettings { get; set; }
        public virtual DbSet<Components> Components { get; set; }
        public virtual DbSet<CustomCollectCodes> CustomCollectCodes { get; set; }
        public virtual DbSet<ErrorLog> ErrorLog { get; set; }
        public virtual DbSet<ErrorType> ErrorType { get; set; }
        public virtual DbSet<IgnoreMissingMaterials> IgnoreMissingMaterials { get; set; }
        public virtual DbSet<Location> Location { get; set; }
        public virtual DbSet<Machine> Machine { get; set; }
        public virtual DbSet<MasterOptions> MasterOptions { get; set; }
        public virtual DbSet<Model> Model { get; set; }
        public virtual DbSet<OpsClusterAssignments> OpsClusterAssignments { get; set; }
        public virtual DbSet<OpsClusters> OpsClusters { get; set; }
        public virtual DbSet<OpsLog> OpsLog { get; set; }
        public virtual DbSet<OpsStatus> OpsStatus { get; set; }
        public virtual DbSet<OptionCategory> OptionCategory { get; set; }
        public virtual DbSet<OptionLocation> OptionLocation { get; set; }
        public virtual DbSet<OptionSetSources> OptionSetSources { get; set; }
        public virtual DbSet<OptionStringConditions> OptionStringConditions { get; set; }
        public virtual DbSet<OrderOptions> OrderOptions { get; set; }
        public virtual DbSet<Orders> Orders { get; set; }
        public virtual DbSet<OrdersCustomData> OrdersCustomData { get; set; }
        public virtual DbSet<OrdersCustomFields> OrdersCustomFields { get; set; }
        public virtual DbSet<OrderTasks> OrderTasks { get; set; }
        public virtual DbSet<OrderTypes> OrderTypes { get; set; }
        public virtual DbSet<PackageInfo> PackageInfo { get; set; }
        public virtual DbSet<ProcessPortMappings> ProcessPortMappings { get; set; }
        public virtual DbSet<SecurityPermissions> SecurityPermissions { get; set; }
        public virtual DbSet<SecurityTypePermissionLink> SecurityTypePermissionLink { get; set; }
        public virtual DbSet<SecurityTypes> SecurityTypes { get; set; }
        public virtual DbSet<SecurityUsers> SecurityUsers { get; set; }
        public virtual DbSet<SecurityUserTypeLink> SecurityUserTypeLink { get; set; }
        public virtual DbSet<ServicesLog> ServicesLog { get; set; }
        public virtual DbSet<SpecialBlocks> SpecialBlocks { get; set; }
        public virtual DbSet<SubComponents> SubComponents { get; set; }
        public virtual DbSet<SubComponentsCustomData> SubComponentsCustomData { get; set; }
        public virtual DbSet<SubComponentsCustomFields> SubComponentsCustomFields { get; set; }
        public virtual DbSet<SubOrders> SubOrders { get; set; }
        public virtual DbSet<SubPackages> SubPackages { get; set; }
        public virtual DbSet<TableList> TableList { get; set; }
        public virtual DbSet<Units> Units { get; set; }
        public virtual DbSet<User> User { get; set; }
        public virtual DbSet<PackageCombo> PackageCombo { get; set; }
        public virtual DbSet<ApplicationLaunchSettings> ApplicationLaunchSettings { get; set; }
        public virtual DbSet<MachineApplicationAssignments> MachineApplicationAssignments { get; set; }
        public virtual DbSet<MonitorKillConditions> MonitorKillConditions { get; set; }
        public virtual DbSet<MonitorDialogHandler> MonitorDialogHandler { get; set; }
        public virtual DbSet<CommandLog> CommandLog { get; set; }
        public virtual DbSet<OrderProcessorsWebView> OrderProcessorsWebView { get; set; }
        public virtual DbSet<OrdersWebView> OrdersWebView { get; set; }
        public virtual DbSet<ErrorLogWebView> ErrorLogWebView { get; set; }
    
        /// <summary>
        /// Runs the Delete_Order procedure; the non-generic ExecuteFunction returns the
        /// rows-affected count it reports, not a result set.
        /// </summary>
        public virtual int Delete_Order(Nullable<int> o_ID)
        {
            // With typeof(int) and no value the parameter has a known type but carries a database
            // null, so the procedure still receives O_ID when o_ID is null.
            var o_IDParameter = o_ID.HasValue ?
                new ObjectParameter("O_ID", o_ID) :
                new ObjectParameter("O_ID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("Delete_Order", o_IDParameter);
        }
    
        /// <summary>
        /// Because the non-generic ExecuteFunction is used, this returns only an affected-row count
        /// and any rows the procedure selects are not materialized.
        /// </summary>
        public virtual int SelectOrdersWithCustomData()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("SelectOrdersWithCustomData");
        }
    
        /// <summary>
        /// Same shape as SelectOrdersWithCustomData: only the affected-row count comes back.
        /// </summary>
        public virtual int SelectSubCompWithCustomData()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("SelectSubCompWithCustomData");
        }
    
        /// <summary>
        /// Calls sp_CheckUpdateScript with a script version and a log text and yields its nullable
        /// boolean column; an ObjectResult can be enumerated only once, so copy it out if it must
        /// be read twice.
        /// </summary>
        public virtual ObjectResult<Nullable<bool>> sp_CheckUpdateScript(string sCRIPTVERSION, string lOG)
        {
            // Null strings become string-typed parameters with no value, so both SCRIPTVERSION and
            // LOG are always sent.
            var sCRIPTVERSIONParameter = sCRIPTVERSION != null ?
                new ObjectParameter("SCRIPTVERSION", sCRIPTVERSION) :
                new ObjectParameter("SCRIPTVERSION", typeof(string));
    
            var lOGParameter = lOG != null ?
                new ObjectParameter("LOG", lOG) :
                new ObjectParameter("LOG", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<bool>>("sp_CheckUpdateScript", sCRIPTVERSIONParameter, lOGParameter);
        }
    
        /// <summary>
        /// Each row of the result is one string from the procedure's output; an empty result has no
        /// rows rather than being null.
        /// </summary>
        public virtual ObjectResult<string> sp_DatabaseVersion()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<string>("sp_DatabaseVersion");
        }
    
        /// <summary>
        /// Same shape as sp_DatabaseVersion, reading the sp_DatabaseVersion_Apparent procedure
        /// instead.
        /// </summary>
        public virtual ObjectResult<string> sp_DatabaseVersion_Apparent()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<string>("sp_DatabaseVersion_Apparent");
        }
    
        /// <summary>
        /// Returns only the affected-row count reported for FindRolloutMaterials.
        /// </summary>
        public virtual int FindRolloutMaterials()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("FindRolloutMaterials");
        }
    
        /// <summary>
        /// The DbFunction attribute maps this method to the RolloutPackages function in the
        /// BlackpointModel namespace, so it can be used inside LINQ to Entities queries; called
        /// directly, it builds an Entity SQL query naming that function.
        /// </summary>
        [DbFunction("BlackpointModel", "RolloutPackages")]
        public virtual IQueryable<RolloutPackages_Result> RolloutPackages(Nullable<int> maxDepth)
        {
            // A null maxDepth is passed as an int-typed parameter with no value.
            var maxDepthParameter = maxDepth.HasValue ?
                new ObjectParameter("maxDepth", maxDepth) :
                new ObjectParameter("maxDepth", typeof(int));
    
            // CreateQuery defers execution: nothing reaches the database until the IQueryable is
            // enumerated, and LINQ operators added to it are translated into the same query.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<RolloutPackages_Result>("[BlackpointModel].[RolloutPackages](@maxDepth)", maxDepthParameter);
        }
    
        /// <summary>
        /// Yields the procedure's nullable int column, one value per returned row.
        /// </summary>
        public virtual ObjectResult<Nullable<int>> sp_DatabaseVersionSequentialVersion()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<int>>("sp_DatabaseVersionSequentialVersion");
        }
    
        /// <summary>
        /// Runs DeleteErrorLogForModel and returns the affected-row count; a null modelID reaches
        /// the procedure as a database null.
        /// </summary>
        public virtual int DeleteErrorLogForModel(Nullable<int> modelID)
        {
            var modelIDParameter = modelID.HasValue ?
                new ObjectParameter("ModelID", modelID) :
                new ObjectParameter("ModelID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("DeleteErrorLogForModel", modelIDParameter);
        }
    }
}
