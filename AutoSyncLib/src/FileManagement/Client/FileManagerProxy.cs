/*
 * Keeps the connection state that all of the proxy's service calls read. The constructor copies
 * the service URL, user name, document set, release, folder and API key into one Settings value,
 * which client creation and the outgoing headers then use. SyncToken starts null and is set only
 * by RefreshSyncToken, so that call has to come before the calls that send the token.
 */
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace FileManagement.Client
{
    internal sealed partial class FileManagerProxy
    {
        private const string ClientVersion = "4.3.1";
        private const string HttpBindingName = "WSHttpBinding_IFileManagerService";
        private const string HttpsBindingName = "WSHttpBinding_HTTPS_IFileManagerService";
        private const string RealmName = "FileManager";
        private const string ErrorRealmName = "FileManagerError";
        private const string CompanyName = "Melvofen";
        private const int DefaultChunkSize = 96480;

        /// <summary>
        /// A mutable struct held in a field, so writes such as settings.SyncToken = … change this
        /// proxy's own copy in place.
        /// </summary>
        private Settings settings;

        public FileManagerProxy(string serviceUrl, string userName, int documentSetId, int releaseId, int folderId, string apiKey)
        {
            settings.ServiceUrl = serviceUrl;
            settings.UserName = userName;
            settings.DocumentSetId = documentSetId;
            settings.ReleaseId = releaseId;
            settings.FolderId = folderId;
            settings.ApiKey = apiKey;
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct Settings
        {
            internal string SyncToken;
            internal string ServiceUrl;
            internal string UserName;
            internal int DocumentSetId;
            internal int ReleaseId;
            internal int FolderId;
            internal string ApiKey;
        }
    }
}
