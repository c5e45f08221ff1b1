/*
 * Session and service-information calls. RefreshSyncToken authenticates with the user name and
 * stores the session id carried by the reply as the sync token; the other calls send that token,
 * so it has to run first. GetDownloadFolder also checks the service version before fetching folder
 * metadata, and closes its client when done.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;



namespace FileManagement.Client
{
    partial class FileManagerProxy
    {
        public string GetWsBuildNumber()
        {
            AutoSyncLib.FileManagerServiceReference.FileManagerServiceClient FMC = CreateClient();

            using (OperationContextScope scope = new OperationContextScope(FMC.InnerChannel))
            {
                AddHeaders(this.settings.SyncToken, settings.ApiKey);

                // Catch WCF channel faults and marshal back the exception text
                try { return FMC.GetWSBuildNumber(); }
                catch (Exception XCP) { MarshalException(XCP); throw; }
            }
        }


        public string GetAutoSyncZipUrl()
        {
            AutoSyncLib.FileManagerServiceReference.FileManagerServiceClient FMC = CreateClient();
            using (OperationContextScope scope = new OperationContextScope(FMC.InnerChannel))
            {
                try
                {
                    AddHeaders(this.settings.SyncToken, settings.ApiKey);

                    return FMC.GetAutoSyncZipUrl();
                }
                catch (Exception XCP) { MarshalException(XCP); throw; }
            }
        }


        public AutoSyncLib.FileManagerServiceReference.FileDTO GetDownloadFolder()
        {
            AutoSyncLib.FileManagerServiceReference.FileManagerServiceClient FMC = CreateClient();
            AutoSyncLib.FileManagerServiceReference.InitDownloadResult idr;

            using (OperationContextScope scope = new OperationContextScope(FMC.InnerChannel))
            {
                AddHeaders(this.settings.SyncToken, settings.ApiKey);

                string ws_version = "";
                try
                {
                    ws_version = FMC.GetWSVersion();
                    Version wsVersion;
                    // The service version must parse and be at least 3.2: 3.1.9 and unparsable
                    // text throw, while 3.2 and 4.0 pass. The throw is caught by the catch just
                    // below, so a server error header on the version reply would replace this
                    // message.
                    if (!Version.TryParse(ws_version, out wsVersion) || wsVersion < new Version(3, 2))
                    {
                        throw new Exception("Your current version is " + ws_version + ". This new feature requires FM 3.2 version or provide another way to do it. Please update FileManager Web Service Application to version 3.2, in order to use the benifits of this new feature.");
                    }
                }
                catch (Exception XCP) { MarshalException(XCP); throw; }

                try
                {
                    // Metadata is requested for the configured folder and document set only. The
                    // first download folder returned is the result, and an empty list throws after
                    // the client is closed.
                    idr = FMC.GetDocumentMetaData(0, settings.FolderId, new int[] { settings.DocumentSetId }, 0, true, true);
                }
                catch (Exception XCP) { MarshalException(XCP); throw; }
            }

            FMC.Close();

            if (idr.DownloadFolders.Any())
                return idr.DownloadFolders[0];

            throw new Exception("Unable to open the Melvofen2018 FM Id");
        }

        public void RefreshSyncToken()
        {
            AutoSyncLib.FileManagerServiceReference.FileManagerServiceClient FMC = CreateClient();
            using (OperationContextScope scope = new OperationContextScope(FMC.InnerChannel))
            {
                // Unlike every other call, this sends the user name in the first header rather
                // than the sync token, so it works before any token is set.
                AddHeaders(this.settings.UserName, settings.ApiKey);

                // The return value is not used; the token is read from the reply's SessionId
                // header while this scope is still current. If the header is missing, GetHeader
                // throws and the old token stays.
                try { FMC.GetSyncToken(); }
                catch (Exception XCP) { MarshalException(XCP); throw; }

                settings.SyncToken = GetSessionId();
            }
            FMC.Close();
        }
    }
}
