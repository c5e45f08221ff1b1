/*
 * Wraps an OData service behind a WCF Data Services client context. Each entity set gets one query
 * root, created on first use, and named service operations are called through URIs the class
 * builds itself. The context is built from the service root URI, and every query and operation
 * call goes through it, so all of them share its BaseUri and its tracked entities. Entity-set
 * properties cache a DataServiceQuery in a private field on first read and send nothing until a
 * caller enumerates or executes that query. Operation methods format their arguments into a query
 * string and call Execute, which sends the request during the call and returns typed results.
 */
namespace RenlaDex.EntityFrameworkDAC
{
    using System;
    using System.Data.Services.Client;
    using SelraLin.EntityFramework;
    /// <summary>
    /// Gets request sending, entity tracking and SaveChanges from DataServiceContext. The members
    /// here only add typed entry points, and every query this instance hands out shares the one set
    /// of tracked entities the instance holds.
    /// </summary>
    public class GalridorModel : DataServiceContext
    {
        /// <summary>
        /// serviceRoot becomes BaseUri, which the operation methods below turn into a string and
        /// extend. No backing field is set here, so every entity-set field starts out null.
        /// </summary>
        public GalridorModel(Uri serviceRoot) : 
                base(serviceRoot)
        {
        }
        /// <summary>
        /// Exposes the Activity entity set as a composable LINQ query. Callers add Where, OrderBy
        /// and similar operators, and the client turns them into OData query options on the request
        /// URI.
        /// </summary>
        public DataServiceQuery<Activity> Activity
        {
            get
            {
                // This is null only on the first read, because the constructor leaves every
                // backing field unset. Later reads skip CreateQuery and reuse the cached object.
                if ((this._activity == null))
                {
                    // CreateQuery only builds the query object and sends no request here. The
                    // string is the entity set name that follows BaseUri in the request path, so
                    // it must match the name the service exposes, whatever the C# property is
                    // called.
                    this._activity = base.CreateQuery<Activity>("Activity");
                }
                // Returns the same instance on every call. Operators applied to it produce new
                // query objects, so a filter one caller adds never narrows what the next caller
                // gets.
                return this._activity;
            }
        }
        /// <summary>
        /// Holds the cached query root. There is no setter or reset, so it lives as long as the
        /// context.
        /// </summary>
        private DataServiceQuery<Activity> _activity;
        
        /// <summary>
        /// Each enumeration of the returned query sends a fresh request. Only the query object is
        /// cached, never the rows it returns.
        /// </summary>
        public DataServiceQuery<ActivityUse> ActivityUse
        {
            get
            {
                if ((this._activityUse == null))
                {
                    // The element type comes from SelraLin.EntityFramework through the using
                    // directive, and the set name string follows the same rule as the one for
                    // Activity.
                    this._activityUse = base.CreateQuery<ActivityUse>("ActivityUse");
                }
                return this._activityUse;
            }
        }
        private DataServiceQuery<ActivityUse> _activityUse;
        
        /// <summary>
        /// Results are materialized into BOMPhase objects that the context starts tracking. With
        /// the default merge option, a second query does not overwrite the values of entities
        /// already tracked.
        /// </summary>
        public DataServiceQuery<BOMPhase> BOMPhase
        {
            get
            {
                if ((this._bOMPhase == null))
                {
                    this._bOMPhase = base.CreateQuery<BOMPhase>("BOMPhase");
                }
                return this._bOMPhase;
            }
        }
        private DataServiceQuery<BOMPhase> _bOMPhase;
        
        /// <summary>
        /// The property and its element type share the name BOMUse. Inside
        /// CreateQuery&lt;BOMUse&gt; the name sits in a type position, so it binds to the entity
        /// type and not to this property.
        /// </summary>
        public DataServiceQuery<BOMUse> BOMUse
        {
            get
            {
                if ((this._bOMUse == null))
                {
                    this._bOMUse = base.CreateQuery<BOMUse>("BOMUse");
                }
                return this._bOMUse;
            }
        }
        private DataServiceQuery<BOMUse> _bOMUse;
        
        /// <summary>
        /// To add or change BOMUseOptionStrings rows through this context, AddObject takes the same
        /// set name string used below. Nothing reaches the service until SaveChanges is called on
        /// the context.
        /// </summary>
        public DataServiceQuery<BOMUseOptionStrings> BOMUseOptionStrings
        {
            get
            {
                if ((this._bOMUseOptionStrings == null))
                {
                    this._bOMUseOptionStrings = base.CreateQuery<BOMUseOptionStrings>("BOMUseOptionStrings");
                }
                return this._bOMUseOptionStrings;
            }
        }
        private DataServiceQuery<BOMUseOptionStrings> _bOMUseOptionStrings;
        
        /// <summary>
        /// Rows of this set and of BusinessUnits below come from two separate roots. A query on one
        /// does not load the other, so related rows need a second query, or Expand where the entity
        /// type defines navigation properties.
        /// </summary>
        public DataServiceQuery<BusinessUnitLinks> BusinessUnitLinks
        {
            get
            {
                if ((this._businessUnitLinks == null))
                {
                    this._businessUnitLinks = base.CreateQuery<BusinessUnitLinks>("BusinessUnitLinks");
                }
                return this._businessUnitLinks;
            }
        }
        private DataServiceQuery<BusinessUnitLinks> _businessUnitLinks;
        
        public DataServiceQuery<BusinessUnits> BusinessUnits
        {
            get
            {
                if ((this._businessUnits == null))
                {
                    this._businessUnits = base.CreateQuery<BusinessUnits>("BusinessUnits");
                }
                return this._businessUnits;
            }
        }
        private DataServiceQuery<BusinessUnits> _businessUnits;
        
        /// <summary>
        /// Take or Skip on this root becomes $top or $skip in the request URI, so paging happens on
        /// the service before any rows are downloaded.
        /// </summary>
        public DataServiceQuery<CalcRules> CalcRules
        {
            get
            {
                if ((this._calcRules == null))
                {
                    this._calcRules = base.CreateQuery<CalcRules>("CalcRules");
                }
                return this._calcRules;
            }
        }
        private DataServiceQuery<CalcRules> _calcRules;
        
        /// <summary>
        /// Callers can also call AddQueryOption on this root to add raw OData options. Like the
        /// LINQ operators, it returns a new query and leaves the cached one unchanged.
        /// </summary>
        public DataServiceQuery<Category> Category
        {
            get
            {
                if ((this._category == null))
                {
                    this._category = base.CreateQuery<Category>("Category");
                }
                return this._category;
            }
        }
        private DataServiceQuery<Category> _category;
        
        /// <summary>
        /// Each set with the Collected prefix has its own cached field. Reading one property does
        /// not create the query roots of the others.
        /// </summary>
        public DataServiceQuery<CollectedItemDefinitions> CollectedItemDefinitions
        {
            get
            {
                if ((this._collectedItemDefinitions == null))
                {
                    this._collectedItemDefinitions = base.CreateQuery<CollectedItemDefinitions>("CollectedItemDefinitions");
                }
                return this._collectedItemDefinitions;
            }
        }
        private DataServiceQuery<CollectedItemDefinitions> _collectedItemDefinitions;
        
        public DataServiceQuery<CollectedPropertyDefinitionClassification> CollectedPropertyDefinitionClassification
        {
            get
            {
                if ((this._collectedPropertyDefinitionClassification == null))
                {
                    this._collectedPropertyDefinitionClassification = base.CreateQuery<CollectedPropertyDefinitionClassification>("CollectedPropertyDefinitionClassification");
                }
                return this._collectedPropertyDefinitionClassification;
            }
        }
        private DataServiceQuery<CollectedPropertyDefinitionClassification> _collectedPropertyDefinitionClassification;
        
        public DataServiceQuery<CollectedPropertyDefinitions> CollectedPropertyDefinitions
        {
            get
            {
                if ((this._collectedPropertyDefinitions == null))
                {
                    this._collectedPropertyDefinitions = base.CreateQuery<CollectedPropertyDefinitions>("CollectedPropertyDefinitions");
                }
                return this._collectedPropertyDefinitions;
            }
        }
        private DataServiceQuery<CollectedPropertyDefinitions> _collectedPropertyDefinitions;
        
        public DataServiceQuery<CollectedPropertyTypeDefinitions> CollectedPropertyTypeDefinitions
        {
            get
            {
                if ((this._collectedPropertyTypeDefinitions == null))
                {
                    this._collectedPropertyTypeDefinitions = base.CreateQuery<CollectedPropertyTypeDefinitions>("CollectedPropertyTypeDefinitions");
                }
                return this._collectedPropertyTypeDefinitions;
            }
        }
        private DataServiceQuery<CollectedPropertyTypeDefinitions> _collectedPropertyTypeDefinitions;
        
        public DataServiceQuery<CollectedSourcePrograms> CollectedSourcePrograms
        {
            get
            {
                if ((this._collectedSourcePrograms == null))
                {
                    this._collectedSourcePrograms = base.CreateQuery<CollectedSourcePrograms>("CollectedSourcePrograms");
                }
                return this._collectedSourcePrograms;
            }
        }
        private DataServiceQuery<CollectedSourcePrograms> _collectedSourcePrograms;
        
        /// <summary>
        /// Operators the client cannot turn into OData, such as arbitrary method calls inside a
        /// filter, fail when the query runs, not when it is composed on this root.
        /// </summary>
        public DataServiceQuery<CompanySettings> CompanySettings
        {
            get
            {
                if ((this._companySettings == null))
                {
                    this._companySettings = base.CreateQuery<CompanySettings>("CompanySettings");
                }
                return this._companySettings;
            }
        }
        private DataServiceQuery<CompanySettings> _companySettings;
        
        /// <summary>
        /// Enumerating Components with no operators asks for the whole set, so large sets are
        /// better narrowed on the root first.
        /// </summary>
        public DataServiceQuery<Components> Components
        {
            get
            {
                if ((this._components == null))
                {
                    this._components = base.CreateQuery<Components>("Components");
                }
                return this._components;
            }
        }
        private DataServiceQuery<Components> _components;
        
        public DataServiceQuery<CustomCollectCodes> CustomCollectCodes
        {
            get
            {
                if ((this._customCollectCodes == null))
                {
                    this._customCollectCodes = base.CreateQuery<CustomCollectCodes>("CustomCollectCodes");
                }
                return this._customCollectCodes;
            }
        }
        private DataServiceQuery<CustomCollectCodes> _customCollectCodes;
        
        /// <summary>
        /// Reading error rows goes through this root. DeleteErrorLogForModel below calls a service
        /// operation by URI and does not use this query or its cached field.
        /// </summary>
        public DataServiceQuery<ErrorLog> ErrorLog
        {
            get
            {
                if ((this._errorLog == null))
                {
                    this._errorLog = base.CreateQuery<ErrorLog>("ErrorLog");
                }
                return this._errorLog;
            }
        }
        private DataServiceQuery<ErrorLog> _errorLog;
        
        public DataServiceQuery<ErrorType> ErrorType
        {
            get
            {
                if ((this._errorType == null))
                {
                    this._errorType = base.CreateQuery<ErrorType>("ErrorType");
                }
                return this._errorType;
            }
        }
        private DataServiceQuery<ErrorType> _errorType;
        
        public DataServiceQuery<IgnoreMissingMaterials> IgnoreMissingMaterials
        {
            get
            {
                if ((this._ignoreMissingMaterials == null))
                {
                    this._ignoreMissingMaterials = base.CreateQuery<IgnoreMissingMaterials>("IgnoreMissingMaterials");
                }
                return this._ignoreMissingMaterials;
            }
        }
        private DataServiceQuery<IgnoreMissingMaterials> _ignoreMissingMaterials;
        
        /// <summary>
        /// Location and the later OptionLocation are separate entity sets, each with its own name
        /// string and field.
        /// </summary>
        public DataServiceQuery<Location> Location
        {
            get
            {
                if ((this._location == null))
                {
                    this._location = base.CreateQuery<Location>("Location");
                }
                return this._location;
            }
        }
        private DataServiceQuery<Location> _location;
        
        /// <summary>
        /// A Machine entity fetched here and the same entity fetched again through another query
        /// resolve to one tracked object in the context.
        /// </summary>
        public DataServiceQuery<Machine> Machine
        {
            get
            {
                if ((this._machine == null))
                {
                    this._machine = base.CreateQuery<Machine>("Machine");
                }
                return this._machine;
            }
        }
        private DataServiceQuery<Machine> _machine;
        
        public DataServiceQuery<MasterOptions> MasterOptions
        {
            get
            {
                if ((this._masterOptions == null))
                {
                    this._masterOptions = base.CreateQuery<MasterOptions>("MasterOptions");
                }
                return this._masterOptions;
            }
        }
        private DataServiceQuery<MasterOptions> _masterOptions;
        
        /// <summary>
        /// This is the Model entity set root. The ModelID argument of DeleteErrorLogForModel is
        /// only a number in a URI, and nothing in this class ties it to the rows returned here.
        /// </summary>
        public DataServiceQuery<Model> Model
        {
            get
            {
                if ((this._model == null))
                {
                    this._model = base.CreateQuery<Model>("Model");
                }
                return this._model;
            }
        }
        private DataServiceQuery<Model> _model;
        
        public DataServiceQuery<OpsClusterAssignments> OpsClusterAssignments
        {
            get
            {
                if ((this._opsClusterAssignments == null))
                {
                    this._opsClusterAssignments = base.CreateQuery<OpsClusterAssignments>("OpsClusterAssignments");
                }
                return this._opsClusterAssignments;
            }
        }
        private DataServiceQuery<OpsClusterAssignments> _opsClusterAssignments;
        
        /// <summary>
        /// OpsClusters, OpsClusterAssignments above, OpsLog and OpsStatus below each send their own
        /// request when enumerated, because no property here batches them together.
        /// </summary>
        public DataServiceQuery<OpsClusters> OpsClusters
        {
            get
            {
                if ((this._opsClusters == null))
                {
                    this._opsClusters = base.CreateQuery<OpsClusters>("OpsClusters");
                }
                return this._opsClusters;
            }
        }
        private DataServiceQuery<OpsClusters> _opsClusters;
        
        public DataServiceQuery<OpsLog> OpsLog
        {
            get
            {
                if ((this._opsLog == null))
                {
                    this._opsLog = base.CreateQuery<OpsLog>("OpsLog");
                }
                return this._opsLog;
            }
        }
        private DataServiceQuery<OpsLog> _opsLog;
        
        public DataServiceQuery<OpsStatus> OpsStatus
        {
            get
            {
                if ((this._opsStatus == null))
                {
                    this._opsStatus = base.CreateQuery<OpsStatus>("OpsStatus");
                }
                return this._opsStatus;
            }
        }
        private DataServiceQuery<OpsStatus> _opsStatus;
        
        public DataServiceQuery<OptionCategory> OptionCategory
        {
            get
            {
                if ((this._optionCategory == null))
                {
                    this._optionCategory = base.CreateQuery<OptionCategory>("OptionCategory");
                }
                return this._optionCategory;
            }
        }
        private DataServiceQuery<OptionCategory> _optionCategory;
        
        public DataServiceQuery<OptionLocation> OptionLocation
        {
            get
            {
                if ((this._optionLocation == null))
                {
                    this._optionLocation = base.CreateQuery<OptionLocation>("OptionLocation");
                }
                return this._optionLocation;
            }
        }
        private DataServiceQuery<OptionLocation> _optionLocation;
        
        /// <summary>
        /// Every getter follows the same null check, so a renamed property needs its backing field,
        /// its element type and the set name string changed together.
        /// </summary>
        public DataServiceQuery<OptionSetSources> OptionSetSources
        {
            get
            {
                if ((this._optionSetSources == null))
                {
                    this._optionSetSources = base.CreateQuery<OptionSetSources>("OptionSetSources");
                }
                return this._optionSetSources;
            }
        }
        private DataServiceQuery<OptionSetSources> _optionSetSources;
        
        public DataServiceQuery<OptionStringConditions> OptionStringConditions
        {
            get
            {
                if ((this._optionStringConditions == null))
                {
                    this._optionStringConditions = base.CreateQuery<OptionStringConditions>("OptionStringConditions");
                }
                return this._optionStringConditions;
            }
        }
        private DataServiceQuery<OptionStringConditions> _optionStringConditions;
        
        public DataServiceQuery<OrderOptions> OrderOptions
        {
            get
            {
                if ((this._orderOptions == null))
                {
                    this._orderOptions = base.CreateQuery<OrderOptions>("OrderOptions");
                }
                return this._orderOptions;
            }
        }
        private DataServiceQuery<OrderOptions> _orderOptions;
        
        /// <summary>
        /// Orders entities loaded here are tracked by the context. A service operation call such as
        /// Delete_Order does not touch that tracking, so rows loaded through this root stay tracked
        /// whatever the operation did on the service.
        /// </summary>
        public DataServiceQuery<Orders> Orders
        {
            get
            {
                if ((this._orders == null))
                {
                    this._orders = base.CreateQuery<Orders>("Orders");
                }
                return this._orders;
            }
        }
        private DataServiceQuery<Orders> _orders;
        
        /// <summary>
        /// SelectOrdersWithCustomData below returns plain int values and not entities from this
        /// set. Entities have to be read through a root such as this one.
        /// </summary>
        public DataServiceQuery<OrdersCustomData> OrdersCustomData
        {
            get
            {
                if ((this._ordersCustomData == null))
                {
                    this._ordersCustomData = base.CreateQuery<OrdersCustomData>("OrdersCustomData");
                }
                return this._ordersCustomData;
            }
        }
        private DataServiceQuery<OrdersCustomData> _ordersCustomData;
        
        public DataServiceQuery<OrdersCustomFields> OrdersCustomFields
        {
            get
            {
                if ((this._ordersCustomFields == null))
                {
                    this._ordersCustomFields = base.CreateQuery<OrdersCustomFields>("OrdersCustomFields");
                }
                return this._ordersCustomFields;
            }
        }
        private DataServiceQuery<OrdersCustomFields> _ordersCustomFields;
        
        public DataServiceQuery<OrderTasks> OrderTasks
        {
            get
            {
                if ((this._orderTasks == null))
                {
                    this._orderTasks = base.CreateQuery<OrderTasks>("OrderTasks");
                }
                return this._orderTasks;
            }
        }
        private DataServiceQuery<OrderTasks> _orderTasks;
        
        public DataServiceQuery<OrderTypes> OrderTypes
        {
            get
            {
                if ((this._orderTypes == null))
                {
                    this._orderTypes = base.CreateQuery<OrderTypes>("OrderTypes");
                }
                return this._orderTypes;
            }
        }
        private DataServiceQuery<OrderTypes> _orderTypes;
        
        /// <summary>
        /// Deleting a tracked PackageInfo entity takes DeleteObject followed by SaveChanges on this
        /// same context instance, because tracking state is kept per context.
        /// </summary>
        public DataServiceQuery<PackageInfo> PackageInfo
        {
            get
            {
                if ((this._packageInfo == null))
                {
                    this._packageInfo = base.CreateQuery<PackageInfo>("PackageInfo");
                }
                return this._packageInfo;
            }
        }
        private DataServiceQuery<PackageInfo> _packageInfo;
        
        public DataServiceQuery<ProcessPortMappings> ProcessPortMappings
        {
            get
            {
                if ((this._processPortMappings == null))
                {
                    this._processPortMappings = base.CreateQuery<ProcessPortMappings>("ProcessPortMappings");
                }
                return this._processPortMappings;
            }
        }
        private DataServiceQuery<ProcessPortMappings> _processPortMappings;
        
        /// <summary>
        /// SecurityPermissions and the link and type sets after it are independent roots, so
        /// filtering one does not restrict the others.
        /// </summary>
        public DataServiceQuery<SecurityPermissions> SecurityPermissions
        {
            get
            {
                if ((this._securityPermissions == null))
                {
                    this._securityPermissions = base.CreateQuery<SecurityPermissions>("SecurityPermissions");
                }
                return this._securityPermissions;
            }
        }
        private DataServiceQuery<SecurityPermissions> _securityPermissions;
        
        public DataServiceQuery<SecurityTypePermissionLink> SecurityTypePermissionLink
        {
            get
            {
                if ((this._securityTypePermissionLink == null))
                {
                    this._securityTypePermissionLink = base.CreateQuery<SecurityTypePermissionLink>("SecurityTypePermissionLink");
                }
                return this._securityTypePermissionLink;
            }
        }
        private DataServiceQuery<SecurityTypePermissionLink> _securityTypePermissionLink;
        
        public DataServiceQuery<SecurityTypes> SecurityTypes
        {
            get
            {
                if ((this._securityTypes == null))
                {
                    this._securityTypes = base.CreateQuery<SecurityTypes>("SecurityTypes");
                }
                return this._securityTypes;
            }
        }
        private DataServiceQuery<SecurityTypes> _securityTypes;
        
        public DataServiceQuery<SecurityUsers> SecurityUsers
        {
            get
            {
                if ((this._securityUsers == null))
                {
                    this._securityUsers = base.CreateQuery<SecurityUsers>("SecurityUsers");
                }
                return this._securityUsers;
            }
        }
        private DataServiceQuery<SecurityUsers> _securityUsers;
        
        public DataServiceQuery<SecurityUserTypeLink> SecurityUserTypeLink
        {
            get
            {
                if ((this._securityUserTypeLink == null))
                {
                    this._securityUserTypeLink = base.CreateQuery<SecurityUserTypeLink>("SecurityUserTypeLink");
                }
                return this._securityUserTypeLink;
            }
        }
        private DataServiceQuery<SecurityUserTypeLink> _securityUserTypeLink;
        
        /// <summary>
        /// ServicesLog, like the other log sets, is read-only here only in the sense that this
        /// class adds no writing helpers. Writing would use the base context's change-tracking
        /// methods.
        /// </summary>
        public DataServiceQuery<ServicesLog> ServicesLog
        {
            get
            {
                if ((this._servicesLog == null))
                {
                    this._servicesLog = base.CreateQuery<ServicesLog>("ServicesLog");
                }
                return this._servicesLog;
            }
        }
        private DataServiceQuery<ServicesLog> _servicesLog;
        
        public DataServiceQuery<SpecialBlocks> SpecialBlocks
        {
            get
            {
                if ((this._specialBlocks == null))
                {
                    this._specialBlocks = base.CreateQuery<SpecialBlocks>("SpecialBlocks");
                }
                return this._specialBlocks;
            }
        }
        private DataServiceQuery<SpecialBlocks> _specialBlocks;
        
        public DataServiceQuery<SubComponents> SubComponents
        {
            get
            {
                if ((this._subComponents == null))
                {
                    this._subComponents = base.CreateQuery<SubComponents>("SubComponents");
                }
                return this._subComponents;
            }
        }
        private DataServiceQuery<SubComponents> _subComponents;
        
        public DataServiceQuery<SubComponentsCustomData> SubComponentsCustomData
        {
            get
            {
                if ((this._subComponentsCustomData == null))
                {
                    this._subComponentsCustomData = base.CreateQuery<SubComponentsCustomData>("SubComponentsCustomData");
                }
                return this._subComponentsCustomData;
            }
        }
        private DataServiceQuery<SubComponentsCustomData> _subComponentsCustomData;
        
        public DataServiceQuery<SubComponentsCustomFields> SubComponentsCustomFields
        {
            get
            {
                if ((this._subComponentsCustomFields == null))
                {
                    this._subComponentsCustomFields = base.CreateQuery<SubComponentsCustomFields>("SubComponentsCustomFields");
                }
                return this._subComponentsCustomFields;
            }
        }
        private DataServiceQuery<SubComponentsCustomFields> _subComponentsCustomFields;
        
        public DataServiceQuery<SubOrders> SubOrders
        {
            get
            {
                if ((this._subOrders == null))
                {
                    this._subOrders = base.CreateQuery<SubOrders>("SubOrders");
                }
                return this._subOrders;
            }
        }
        private DataServiceQuery<SubOrders> _subOrders;
        
        public DataServiceQuery<SubPackages> SubPackages
        {
            get
            {
                if ((this._subPackages == null))
                {
                    this._subPackages = base.CreateQuery<SubPackages>("SubPackages");
                }
                return this._subPackages;
            }
        }
        private DataServiceQuery<SubPackages> _subPackages;
        
        /// <summary>
        /// TableList is queried exactly like the other sets. Its string is passed unchanged as the
        /// entity set segment.
        /// </summary>
        public DataServiceQuery<TableList> TableList
        {
            get
            {
                if ((this._tableList == null))
                {
                    this._tableList = base.CreateQuery<TableList>("TableList");
                }
                return this._tableList;
            }
        }
        private DataServiceQuery<TableList> _tableList;
        
        public DataServiceQuery<Units> Units
        {
            get
            {
                if ((this._units == null))
                {
                    this._units = base.CreateQuery<Units>("Units");
                }
                return this._units;
            }
        }
        private DataServiceQuery<Units> _units;
        
        /// <summary>
        /// This is separate from SecurityUsers above. Each name maps to its own entity set on the
        /// service.
        /// </summary>
        public DataServiceQuery<User> User
        {
            get
            {
                if ((this._user == null))
                {
                    this._user = base.CreateQuery<User>("User");
                }
                return this._user;
            }
        }
        private DataServiceQuery<User> _user;
        
        /// <summary>
        /// PackageCombo and the sets after it follow the same lazy pattern. Their position in the
        /// class has no effect on behaviour.
        /// </summary>
        public DataServiceQuery<PackageCombo> PackageCombo
        {
            get
            {
                if ((this._packageCombo == null))
                {
                    this._packageCombo = base.CreateQuery<PackageCombo>("PackageCombo");
                }
                return this._packageCombo;
            }
        }
        private DataServiceQuery<PackageCombo> _packageCombo;
        
        public DataServiceQuery<ApplicationLaunchSettings> ApplicationLaunchSettings
        {
            get
            {
                if ((this._applicationLaunchSettings == null))
                {
                    this._applicationLaunchSettings = base.CreateQuery<ApplicationLaunchSettings>("ApplicationLaunchSettings");
                }
                return this._applicationLaunchSettings;
            }
        }
        private DataServiceQuery<ApplicationLaunchSettings> _applicationLaunchSettings;
        
        public DataServiceQuery<MachineApplicationAssignments> MachineApplicationAssignments
        {
            get
            {
                if ((this._machineApplicationAssignments == null))
                {
                    this._machineApplicationAssignments = base.CreateQuery<MachineApplicationAssignments>("MachineApplicationAssignments");
                }
                return this._machineApplicationAssignments;
            }
        }
        private DataServiceQuery<MachineApplicationAssignments> _machineApplicationAssignments;
        
        public DataServiceQuery<MonitorKillConditions> MonitorKillConditions
        {
            get
            {
                if ((this._monitorKillConditions == null))
                {
                    this._monitorKillConditions = base.CreateQuery<MonitorKillConditions>("MonitorKillConditions");
                }
                return this._monitorKillConditions;
            }
        }
        private DataServiceQuery<MonitorKillConditions> _monitorKillConditions;
        
        public DataServiceQuery<MonitorDialogHandler> MonitorDialogHandler
        {
            get
            {
                if ((this._monitorDialogHandler == null))
                {
                    this._monitorDialogHandler = base.CreateQuery<MonitorDialogHandler>("MonitorDialogHandler");
                }
                return this._monitorDialogHandler;
            }
        }
        private DataServiceQuery<MonitorDialogHandler> _monitorDialogHandler;

        /// <summary>
        /// This is the last entity-set root. Every member after it calls a service operation by URI
        /// instead of composing a query.
        /// </summary>
        public DataServiceQuery<CommandLog> CommandLog
        {
            get
            {
                if ((this._commandLog == null))
                {
                    this._commandLog = base.CreateQuery<CommandLog>("CommandLog");
                }
                return this._commandLog;
            }
        }
        private DataServiceQuery<CommandLog> _commandLog;

        /// <summary>
        /// Calls the Delete_Order service operation with O_ID in the query string and returns the
        /// int values the service sends back. The request goes out during this call. For example,
        /// with o_ID 42 the URI is BaseUri's text followed by //Delete_Order//?O_ID=42. With null,
        /// String.Format writes nothing, which gives O_ID= with an empty value.
        /// </summary>
        public System.Collections.Generic.IEnumerable<int> Delete_Order(Nullable<int> o_ID)
        {
            // BaseUri's text is joined with the literal double slashes instead of being combined
            // as a relative Uri. If BaseUri already ends in a slash, the two literal slashes are
            // added after it anyway.
            return base.Execute<int>(new Uri(this.BaseUri.ToString() + "//" + "Delete_Order//?" + String.Format("O_ID={0}", o_ID)));
        }
        
        /// <summary>
        /// This has the same URI shape as Delete_Order, with ModelID as the parameter. A null
        /// modelID sends ModelID= with no value, and the service decides how to treat that.
        /// </summary>
        public System.Collections.Generic.IEnumerable<int> DeleteErrorLogForModel(Nullable<int> modelID)
        {
            return base.Execute<int>(new Uri(this.BaseUri.ToString() + "//" + "DeleteErrorLogForModel//?" + String.Format("ModelID={0}", modelID)));
        }
        
        /// <summary>
        /// Takes no parameters, so the URI ends after the trailing slashes with no query string.
        /// Execute&lt;int&gt; reads the response as primitive int values.
        /// </summary>
        public System.Collections.Generic.IEnumerable<int> SelectOrdersWithCustomData()
        {
            return base.Execute<int>(new Uri(this.BaseUri.ToString() + "//" + "SelectOrdersWithCustomData//"));
        }
        
        /// <summary>
        /// The results are an IEnumerable&lt;int&gt; that wraps this one response. A caller that
        /// needs them more than once can copy them, for example with ToList.
        /// </summary>
        public System.Collections.Generic.IEnumerable<int> SelectSubCompWithCustomData()
        {
            return base.Execute<int>(new Uri(this.BaseUri.ToString() + "//" + "SelectSubCompWithCustomData//"));
        }
        
        /// <summary>
        /// Both arguments are sent as quoted string literals, SCRIPTVERSION='...' and LOG='...',
        /// joined by a double ampersand, after each passes through EscapeStringLiteral. For
        /// example, sCRIPTVERSION "1 2" with a null lOG gives
        /// SCRIPTVERSION='1%202'&amp;&amp;LOG=''. The service's answers come back as nullable
        /// bools.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Nullable<bool>> sp_CheckUpdateScript(string sCRIPTVERSION, string lOG)
        {
            return base.Execute<Nullable<bool>>(new Uri(this.BaseUri.ToString() + "//" + "sp_CheckUpdateScript//?" + String.Format("SCRIPTVERSION='{0}'&&LOG='{1}'", EscapeStringLiteral(sCRIPTVERSION), EscapeStringLiteral(lOG))));
        }
        
        /// <summary>
        /// Single quotes are doubled first and the value is percent-encoded afterwards, so the
        /// doubling applies to the raw text. For example, "it's" becomes "it''s" before encoding. A
        /// doubled quote then stays inside the surrounding quotes and does not end the literal
        /// early.
        /// </summary>
        private static string EscapeStringLiteral(string value)
        {
            // Null and empty both become an empty literal, so the service receives '' for either
            // and cannot tell them apart.
            if (String.IsNullOrEmpty(value))
            {
                return String.Empty;
            }
            // Uri.EscapeDataString encodes spaces, ampersands, equals signs and other reserved
            // characters. A LOG text that contains & or = therefore cannot split into extra query
            // parameters.
            return Uri.EscapeDataString(value.Replace("'", "''"));
        }
        
        /// <summary>
        /// Returns string results. Only the operation name in the URI distinguishes this call from
        /// sp_DatabaseVersion_Apparent below.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> sp_DatabaseVersion()
        {
            return base.Execute<string>(new Uri(this.BaseUri.ToString() + "//" + "sp_DatabaseVersion//"));
        }
        
        /// <summary>
        /// This has the same shape as sp_DatabaseVersion and calls a differently named operation,
        /// also with no arguments.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> sp_DatabaseVersion_Apparent()
        {
            return base.Execute<string>(new Uri(this.BaseUri.ToString() + "//" + "sp_DatabaseVersion_Apparent//"));
        }
        
        /// <summary>
        /// Takes no arguments, and Execute&lt;int&gt; reads the response as ints.
        /// </summary>
        public System.Collections.Generic.IEnumerable<int> FindRolloutMaterials()
        {
            return base.Execute<int>(new Uri(this.BaseUri.ToString() + "//" + "FindRolloutMaterials//"));
        }
        
        /// <summary>
        /// Unlike the other operations, this one materializes its results into
        /// RolloutPackages_Result objects, so the response must describe that type. For example,
        /// maxDepth 3 gives RolloutPackages//?maxDepth=3, and a null maxDepth sends maxDepth= with
        /// an empty value.
        /// </summary>
        public System.Collections.Generic.IEnumerable<RolloutPackages_Result> RolloutPackages(Nullable<int> maxDepth)
        {
            return base.Execute<RolloutPackages_Result>(new Uri(this.BaseUri.ToString() + "//" + "RolloutPackages//?" + String.Format("maxDepth={0}", maxDepth)));
        }
        
        /// <summary>
        /// Nullable&lt;int&gt; lets an element come back as null instead of failing to materialize
        /// into a plain int.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Nullable<int>> sp_DatabaseVersionSequentialVersion()
        {
            return base.Execute<Nullable<int>>(new Uri(this.BaseUri.ToString() + "//" + "sp_DatabaseVersionSequentialVersion//"));
        }
    }
}
