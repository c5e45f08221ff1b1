/*
 * Entry point for the API. It sets the shared HttpClient's base address, logs on through
 * LogonClient to get a signature, and exposes one cached client per resource, all sending through
 * that same HttpClient. The expected order is: construct it (which sets BaseAddress), log on
 * (which writes the Accept and Signature headers), then use the resource clients. Because those
 * headers live on the shared HttpClient, a later logon changes what every existing resource client
 * sends.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Galnetra.WebApi.Shared.Resources;
namespace Galnetra.WebApi.Client
{
    public class ClientManager : BaseClient
    {
        /// <summary>
        /// RootUri is taken from the base address the HttpClient already has.
        /// </summary>
        public ClientManager(HttpClient httpClient) : base(httpClient, httpClient.BaseAddress?.ToString() ?? string.Empty, false, string.Empty)
        {
            // If the HttpClient had no base address, RootUri is empty here and InitClient throws
            // UriFormatException; no headers are written, so Accept and Signature wait for a
            // logon.
            InitClient();
        }

        public ClientManager(HttpClient httpClient, string rootUri, bool includeLinks = false,
            string signature = "")
            : base(httpClient, rootUri, includeLinks, signature)
        {
            InitClient();
            // A signature passed in is applied at once without any logon call; with the default
            // empty signature, the Accept, Signature and IncludeLinks headers stay unset until a
            // logon succeeds.
            if (!string.IsNullOrEmpty(signature))
                InitHeaders();
        }

        /// <summary>
        /// Packs the three values into a LogonResource and hands it to the overload below, which
        /// throws when the logon is rejected.
        /// </summary>
        public LogonResultResource Logon(int companyNumber, string userName, string password)
        {
            var logonResource = new LogonResource { CompanyNumber = companyNumber, UserName = userName, Password = password };
            return Logon(logonResource);
        }

        /// <summary>
        /// Awaits LogonAsync instead of blocking, so a rejected logon surfaces as an Exception from
        /// the awaited task.
        /// </summary>
        public async Task<LogonResultResource> LogonAsync(int companyNumber, string userName, string password)
        {
            var logonResource = new LogonResource { CompanyNumber = companyNumber, UserName = userName, Password = password };
            return await LogonAsync(logonResource);
        }

        public LogonResultResource Logon(LogonResource logonResource)
        {
            // The first access to LogonClient creates and caches it, copying the current
            // Signature, which may still be empty.
            var logonResult = LogonClient.Post(logonResource);
            // On a failed result the exception carries the server's message, and Signature and the
            // default headers keep their earlier values.
            if (!logonResult.Result)
                throw new Exception(logonResult.ResultMessage);
            // The new signature goes onto the shared HttpClient's default headers, so every
            // resource client sends it, including ones created before this logon, even though
            // their own Signature property still holds the value copied when they were created.
            Signature = logonResult.Signature;
            InitHeaders();
            return logonResult;
        }

        public async Task<LogonResultResource> LogonAsync(LogonResource logonResource)
        {
            // Same checks and header update as the synchronous Logon, but the post to LogonClient
            // is awaited.
            var logonResult = await LogonClient.PostAsync(logonResource);
            if (!logonResult.Result)
                throw new Exception(logonResult.ResultMessage);
            Signature = logonResult.Signature;
            InitHeaders();
            return logonResult;
        }

        /// <summary>
        /// Backing field for the lazily created client; it is null until the property is first
        /// read.
        /// </summary>
        private CutoffPhasesClient _cutoffPhasesClient;
        public CutoffPhasesClient CutoffPhasesClient
        {
            get
            {
                // On first read, creates the client with an object initializer that shares this
                // HttpClient and copies RootUri, IncludeLinks and Signature. Later reads return
                // the same instance, so later changes to those three values here do not reach it.
                // No constructor calls InitClient for it, so it relies on the BaseAddress this
                // manager already set.
                return _cutoffPhasesClient ?? (_cutoffPhasesClient = new CutoffPhasesClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private DivisionsClient _divisionsClient;
        public DivisionsClient DivisionsClient
        {
            get
            {
                // Built once the same way, with the same four values copied at first read.
                return _divisionsClient ?? (_divisionsClient = new DivisionsClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private EstimatesClient _estimatesClient;
        public EstimatesClient EstimatesClient
        {
            get
            {
                // Cached after first read; its Signature property keeps the manager's value at
                // that moment.
                return _estimatesClient ?? (_estimatesClient = new EstimatesClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private JobEstimatesClient _jobEstimatesClient;
        public JobEstimatesClient JobEstimatesClient
        {
            get
            {
                // Shares the HttpClient, so the manager's default headers apply to its requests.
                return _jobEstimatesClient ?? (_jobEstimatesClient = new JobEstimatesClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private ModelTakeoffEstimatesClient _modelTakeoffEstimatesClient;
        public ModelTakeoffEstimatesClient ModelTakeoffEstimatesClient
        {
            get
            {
                // Lazily built and reused for the life of this manager.
                return _modelTakeoffEstimatesClient ?? (_modelTakeoffEstimatesClient = new ModelTakeoffEstimatesClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private ItemsClient _itemsClient;
        public ItemsClient ItemsClient
        {
            get
            {
                // A first read after logon copies the new signature; a first read before logon
                // copies the old one.
                return _itemsClient ?? (_itemsClient = new ItemsClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private ItemGroupsClient _itemGroupsClient;
        public ItemGroupsClient ItemGroupsClient
        {
            get
            {
                // Same once-only creation; assigning a new HttpClient to the manager later does
                // not reach this instance.
                return _itemGroupsClient ?? (_itemGroupsClient = new ItemGroupsClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private JobsClient _jobsClient;
         public JobsClient JobsClient
        {
            get
            {
                // Cached instance, with RootUri copied at creation.
                return _jobsClient ?? (_jobsClient = new JobsClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private LogonClient _logonClient;
        public LogonClient LogonClient
        {
            get
            {
                // Read by Logon and LogonAsync, so the first logon creates this client with the
                // Signature held before that logon.
                return _logonClient ?? (_logonClient = new LogonClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private ModelsClient _modelsClient;
        public ModelsClient ModelsClient
        {
            get
            {
                // Created on demand and kept; IncludeLinks is the manager's value when first read.
                return _modelsClient ?? (_modelsClient = new ModelsClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private OptionCategoriesClient _optionCategoriesClient;
        public OptionCategoriesClient OptionCategoriesClient
        {
            get
            {
                // Lazily built; its relative requests resolve against the BaseAddress set by this
                // manager's InitClient.
                return _optionCategoriesClient ?? (_optionCategoriesClient = new OptionCategoriesClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private OptionsClient _optionsClient;
        public OptionsClient OptionsClient
        {
            get
            {
                // One instance per manager, shared by every caller of this property.
                return _optionsClient ?? (_optionsClient = new OptionsClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private PhasesClient _phasesClient;
        public PhasesClient PhasesClient
        {
            get
            {
                // Created on first read, then returned unchanged.
                return _phasesClient ?? (_phasesClient = new PhasesClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private PurchasingActivitiesClient _purchasingActivitiesClient;
        public PurchasingActivitiesClient PurchasingActivitiesClient
        {
            get
            {
                // Cached, sharing the HttpClient and its default headers.
                return _purchasingActivitiesClient ?? (_purchasingActivitiesClient = new PurchasingActivitiesClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private SubdivisionsClient _subdivisionsClient;
        public SubdivisionsClient SubdivisionsClient
        {
            get
            {
                // Built once, with the manager's settings copied at that time.
                return _subdivisionsClient ?? (_subdivisionsClient = new SubdivisionsClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private TradesClient _tradesClient;
        public TradesClient TradesClient
        {
            get
            {
                // Same lazy creation; no InitClient runs for it.
                return _tradesClient ?? (_tradesClient = new TradesClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private UnitsClient _unitsClient;
        public UnitsClient UnitsClient
        {
            get
            {
                // Cached after first read, like the others.
                return _unitsClient ?? (_unitsClient = new UnitsClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }

        private VersionClient _versionClient;
        public VersionClient VersionClient
        {
            get
            {
                // Created on first read with whatever Signature the manager holds then, which is
                // empty before any logon if none was passed in.
                return _versionClient ?? (_versionClient = new VersionClient
                {
                    HttpClient = HttpClient,
                    RootUri = RootUri,
                    IncludeLinks = IncludeLinks,
                    Signature = Signature
                });
            }
        }
    }
}
