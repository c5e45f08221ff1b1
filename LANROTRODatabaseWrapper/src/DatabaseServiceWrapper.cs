namespace LANROTRODatabaseWrapper
{
    using System;
    using System.Data.Services.Client;
    using System.Linq;

    using SelraLin.Core;
    using SelraLin.EntityFramework;

    /// <summary>
    /// Client of the data service. Its three roots lie under Settings.WebServiceAddress:
    /// GalridorModel.svc/ (the SelraLin.EntityFramework sets and the stored procedures),
    /// BlackpointCoreModel.svc/ (SelraLin.Core) and BlackpointCompanyModel.svc/ (SelraLin.Company).
    /// A table is the entity set of the same name; nothing is sent while no address is set.
    /// </summary>
    public static partial class DatabaseServiceWrapper
    {
        private const string GalridorRoot = "GalridorModel.svc";
        private const string CoreRoot = "BlackpointCoreModel.svc";
        private const string CompanyRoot = "BlackpointCompanyModel.svc";

        public static UriBuilder EntityFrameworkDataServiceAddress { get; private set; }

        public static UriBuilder CoreDataServiceAddress { get; private set; }

        public static UriBuilder CompanyDataServiceAddress { get; private set; }

        /// <summary>
        /// The version the service reports (sp_DatabaseVersion); null when it was not reached.
        /// </summary>
        public static Version ServiceVersion { get; private set; }

        /// <summary>
        /// Derives the three data-service addresses from Settings.WebServiceAddress.
        /// </summary>
        public static void Initalize()
        {
            SetWebServiceServer(Settings.WebServiceAddress);
        }

        /// <summary>
        /// Points the wrapper and the DACs created afterwards at the service under the address.
        /// </summary>
        public static void SetWebServiceServer(string webServiceAddress)
        {
            EntityFrameworkDataServiceAddress = Root(webServiceAddress, GalridorRoot);
            CoreDataServiceAddress = Root(webServiceAddress, CoreRoot);
            CompanyDataServiceAddress = Root(webServiceAddress, CompanyRoot);
            Version version;
            ServiceVersion = Version.TryParse(ReadVersion(EntityFrameworkDataServiceAddress), out version) ? version : null;
        }

        /// <summary>
        /// Back to the service of Settings.WebServiceAddress.
        /// </summary>
        public static void ResetWebServiceServer()
        {
            Initalize();
        }

        /// <summary>
        /// The client database of the current service; status is "GOOD" when it can be read,
        /// otherwise the reason.
        /// </summary>
        public static void ServiceDatabaseInfo(ref string databaseName, ref string serverName, ref string status)
        {
            string key = string.Empty;
            status = DatabaseInfo(EntityFrameworkDataServiceAddress, CoreDataServiceAddress, ref serverName, ref databaseName, ref key);
        }

        /// <summary>
        /// The client database of the service under the address; key is its company.
        /// </summary>
        public static void ServiceDatabaseInfo(string webServiceAddress, ref string serverName, ref string databaseName, ref string key)
        {
            DatabaseInfo(Root(webServiceAddress, GalridorRoot), Root(webServiceAddress, CoreRoot), ref serverName, ref databaseName, ref key);
        }

        /// <summary>
        /// validService: the service under the address answers; databaseAccess: "GOOD" when its
        /// database can be read, otherwise the reason; hostServicesVersion: the version it reports.
        /// </summary>
        public static void ValidateServiceConnection(string webServiceAddress, out bool validService, out string databaseAccess, out string hostServicesVersion)
        {
            UriBuilder galridor = Root(webServiceAddress, GalridorRoot);
            hostServicesVersion = ReadVersion(galridor);
            validService = hostServicesVersion != null;
            string serverName = string.Empty, databaseName = string.Empty, key = string.Empty;
            databaseAccess = validService ? DatabaseInfo(galridor, Root(webServiceAddress, CoreRoot), ref serverName, ref databaseName, ref key) : string.Empty;
            hostServicesVersion = hostServicesVersion ?? string.Empty;
        }

        /// <summary>
        /// Value of the company setting, "" when there is none.
        /// </summary>
        public static string GetCompanySetting(string webServiceAddress, string settingKey)
        {
            return ReadSetting(webServiceAddress, settingKey, "Company", null);
        }

        /// <summary>
        /// Value of the current user's setting, "" when there is none.
        /// </summary>
        public static string GetUserSetting(string webServiceAddress, string settingKey)
        {
            return ReadSetting(webServiceAddress, settingKey, "User", Environment.UserName);
        }

        private static string ReadSetting(string webServiceAddress, string settingKey, string scope, string parameter)
        {
            UriBuilder root = Root(webServiceAddress, GalridorRoot);
            if (root == null)
            {
                return string.Empty;
            }
            try
            {
                CompanySettings setting = Context(root).CreateQuery<CompanySettings>("CompanySettings")
                    .Where(s => s.SettingKey == settingKey && s.SettingScope == scope).ToList()
                    .FirstOrDefault(s => parameter == null || s.SettingParam == parameter);
                return setting?.SettingValue ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private static string DatabaseInfo(UriBuilder galridor, UriBuilder core, ref string serverName, ref string databaseName, ref string key)
        {
            if (galridor == null || core == null)
            {
                return "No service address is set.";
            }
            try
            {
                var databases = Context(core).CreateQuery<ClientDatabase>("ClientDatabase").ToList();
                ClientDatabase database = databases.FirstOrDefault(d => string.Equals(d.Company, Settings.Company, StringComparison.OrdinalIgnoreCase)) ?? databases.FirstOrDefault();
                if (database == null)
                {
                    return "The service names no client database.";
                }
                serverName = core.Uri.Authority;
                databaseName = database.DatabaseName;
                key = database.Company;
                Context(galridor).CreateQuery<TableList>("TableList").Take(1).ToList();
                return "GOOD";
            }
            catch (Exception ex)
            {
                return (ex.InnerException ?? ex).Message;
            }
        }

        private static string ReadVersion(UriBuilder galridor)
        {
            if (galridor == null)
            {
                return null;
            }
            try
            {
                return Context(galridor).Execute<string>(new Uri(galridor.Uri, "sp_DatabaseVersion")).FirstOrDefault() ?? string.Empty;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The root under the address ("host:port" alone is taken as http); null when the address
        /// is empty or no address.
        /// </summary>
        private static UriBuilder Root(string webServiceAddress, string root)
        {
            if (string.IsNullOrWhiteSpace(webServiceAddress))
            {
                return null;
            }
            try
            {
                return new UriBuilder(webServiceAddress.Trim().TrimEnd('/') + "/" + root + "/");
            }
            catch (UriFormatException)
            {
                return null;
            }
        }

        private static DataServiceContext Context(UriBuilder root)
        {
            return new DataServiceContext(root.Uri);
        }
    }
}
