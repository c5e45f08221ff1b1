/*
 * Defines the typed client context for the core data service, with one lazily built, cached query
 * root per core entity set. Each set name is the literal class name, matching the typeof(T).Name
 * lookup in BaseEntityFrameworkDAC. CoreEntityFrameworkDAC creates one per DAC object. Unlike the
 * company context, no request header is added to it, so core requests do not carry the company
 * name.
 */
namespace RenlaDex.EntityFrameworkDAC
{
    using System;
    using System.Data.Services.Client;

    using SelraLin.Core;

    public class BlackpointCoreModel : DataServiceContext
    {
        /// <summary>
        /// Each field stays null until its property is first read, then holds that query for the
        /// rest of the context's life.
        /// </summary>
        private DataServiceQuery<ClientDatabase> _clientDatabase;

        private DataServiceQuery<GlobalSettings> _globalSettings;

        private DataServiceQuery<OpsClusterAssignments> _opsClusterAssignments;

        private DataServiceQuery<OpsClusters> _opsClusters;

        private DataServiceQuery<OpsLog> _opsLog;

        private DataServiceQuery<OpsStatus> _opsStatus;

        private DataServiceQuery<OrderOptions> _orderOptions;

        private DataServiceQuery<Orders> _orders;

        private DataServiceQuery<OrdersCustomData> _ordersCustomData;

        private DataServiceQuery<OrdersCustomFields> _ordersCustomFields;

        private DataServiceQuery<OrderTasks> _orderTasks;

        private DataServiceQuery<OrderTypes> _orderTypes;

        private DataServiceQuery<SecurityPermissions> _securityPermissions;

        private DataServiceQuery<ServicesLog> _servicesLog;

        private DataServiceQuery<SubOrders> _subOrders;

        /// <summary>
        /// serviceRoot is the base address; set names such as Orders are appended to it when
        /// queries run.
        /// </summary>
        public BlackpointCoreModel(Uri serviceRoot)
            : base(serviceRoot)
        {
        }

        public DataServiceQuery<ClientDatabase> ClientDatabase
        {
            // ClientDatabaseDAC uses this same set through typeof(ClientDatabase).Name.
            get { return _clientDatabase ?? (_clientDatabase = CreateQuery<ClientDatabase>("ClientDatabase")); }
        }
        
        public DataServiceQuery<GlobalSettings> GlobalSettings
        {
            // GlobalSettingsDAC uses this set.
            get { return _globalSettings ?? (_globalSettings = CreateQuery<GlobalSettings>("GlobalSettings")); }
        }
        
        public DataServiceQuery<OpsClusterAssignments> OpsClusterAssignments
        {
            get { return _opsClusterAssignments ?? (_opsClusterAssignments = CreateQuery<OpsClusterAssignments>("OpsClusterAssignments")); }
        }
        
        public DataServiceQuery<OpsClusters> OpsClusters
        {
            // OpsClustersDAC uses this set; OpsClusterAssignments above is a separate set with its
            // own query.
            get { return _opsClusters ?? (_opsClusters = CreateQuery<OpsClusters>("OpsClusters")); }
        }
        
        public DataServiceQuery<OpsLog> OpsLog
        {
            get { return _opsLog ?? (_opsLog = CreateQuery<OpsLog>("OpsLog")); }
        }

        public DataServiceQuery<OpsStatus> OpsStatus
        {
            get { return _opsStatus ?? (_opsStatus = CreateQuery<OpsStatus>("OpsStatus")); }
        }

        public DataServiceQuery<OrderOptions> OrderOptions
        {
            get { return _orderOptions ?? (_orderOptions = CreateQuery<OrderOptions>("OrderOptions")); }
        }

        public DataServiceQuery<Orders> Orders
        {
            // The cached root is never filtered in place: Where or AddQueryOption on Orders
            // returns a new query.
            get { return _orders ?? (_orders = CreateQuery<Orders>("Orders")); }
        }

        public DataServiceQuery<OrdersCustomData> OrdersCustomData
        {
            get { return _ordersCustomData ?? (_ordersCustomData = CreateQuery<OrdersCustomData>("OrdersCustomData")); }
        }

        public DataServiceQuery<OrdersCustomFields> OrdersCustomFields
        {
            get { return _ordersCustomFields ?? (_ordersCustomFields = CreateQuery<OrdersCustomFields>("OrdersCustomFields")); }
        }

        public DataServiceQuery<OrderTasks> OrderTasks
        {
            get { return _orderTasks ?? (_orderTasks = CreateQuery<OrderTasks>("OrderTasks")); }
        }

        public DataServiceQuery<OrderTypes> OrderTypes
        {
            get { return _orderTypes ?? (_orderTypes = CreateQuery<OrderTypes>("OrderTypes")); }
        }
        
        public DataServiceQuery<SecurityPermissions> SecurityPermissions
        {
            get { return _securityPermissions ?? (_securityPermissions = CreateQuery<SecurityPermissions>("SecurityPermissions")); }
        }

        public DataServiceQuery<ServicesLog> ServicesLog
        {
            get { return _servicesLog ?? (_servicesLog = CreateQuery<ServicesLog>("ServicesLog")); }
        }

        public DataServiceQuery<SubOrders> SubOrders
        {
            // As with the other properties, the check and the assignment are not synchronised, so
            // concurrent first reads may build two equivalent queries.
            get { return _subOrders ?? (_subOrders = CreateQuery<SubOrders>("SubOrders")); }
        }
    }
}
