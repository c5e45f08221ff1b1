/*
 * Synchronizes a local project folder with a file-manager web service. Refresh creates a
 * FileManagerProxy and a fresh ProjectStructure that pairs the server's download tree with the
 * local root folder. Sync then registers new local folders on the server and walks every file
 * node, downloading, uploading, deleting locally, deleting on the server or detaching each one.
 * Which action it takes depends on the node's status, SyncMode, ForceOneWayDownload and the Allow
 * flags. Refresh must run before Sync, because Sync uses the proxy and structure that only Refresh
 * assigns. The remaining public methods each open their own short-lived proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using AutoSyncLib.FileManagerServiceReference;
using FileManagement.Client;
using Melvofen.IO;
using log4net;

namespace AutoSyncLib
{
	/// <summary>
	/// Only members marked DataMember are serialized, so DriveLetterMappings and the two private
	/// working fields are left out. After deserialization they are null until set again or until
	/// Refresh runs. DataContractSerializer does not run constructors or field initializers, so
	/// OrigRALRAREXFullID gets its value from the serialized data, not from its initializer.
	/// </summary>
	[DataContract]
	public class AutoSync
	{
        /// <summary>
        /// Runs once per AppDomain before any static member is first used, so both shared paths and
        /// the logger are ready before any instance exists.
        /// </summary>
        static AutoSync()
        {
            // Appends the segments returned by the GetChar and GetString helpers to the all-users
            // Documents folder.
            CommonAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) +
            ProjectFileNode.GetChar(756, 765) + ProjectNode.GetString(1489916224, 1) + ProjectFileNode.GetChar(636, 629) + ProjectNode.GetString(1489916270, 5);
            // Built the same way, but starts from the all-users application data folder and
            // inserts the platform separator directly between two of the segments.
            CommonProgramDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                   ProjectFileNode.GetChar(311, 318) + ProjectNode.GetString(1489916225, 0) + Path.DirectorySeparatorChar + ProjectNode.GetString(1489916259, 8);
            // A single logger shared by every instance, named after this type.
            Logger = LogManager.GetLogger(typeof (AutoSync));
        }

        /// <summary>
        /// Readonly and assigned only in the static constructor, so the value is fixed for the life
        /// of the process.
        /// </summary>
        public static readonly string CommonAppDataPath;
        public static readonly string CommonProgramDataPath;

        /// <summary>
        /// Sync tests ForceOneWayDownload first, then Download, then Upload. TwoWay, and any other
        /// value, falls through to the two-way branch.
        /// </summary>
        public enum AutoSyncMode
        {
            TwoWay = 0,
            Download = 1,
            Upload = 2,
            ForceOneWayDownload = 3
        }

        /// <summary>
        /// Passed as the last argument to every FileManagerProxy this class creates.
        /// </summary>
        [DataMember]
        public string OrigRALRAREXFullID = ProjectNode.GetString(1489917825, 1);
        
        private static readonly ILog Logger;
	    private string autoSyncPath;
        
        /// <summary>
        /// The local project root. Refresh reads both the property and its backing field, and may
        /// swap a drive-letter prefix for a mapped machine name before building the structure.
        /// </summary>
        [DataMember] 
        public string AutoSyncPath
        {
            get { return autoSyncPath;}
            set { autoSyncPath = value; }
        }

	    /// <summary>
	    /// Setting this, or setting SyncMode to ForceOneWayDownload, selects the forced branch,
	    /// whatever value the other setting holds.
	    /// </summary>
	    [DataMember] 
        public bool ForceOneWayDownload;
        
        [DataMember] 
        public AutoSyncMode SyncMode;

        /// <summary>
        /// Gates uploads in Upload and TwoWay modes. The forced one-way download branch ignores all
        /// four Allow flags.
        /// </summary>
        [DataMember] 
        public bool AllowUpload;

        /// <summary>
        /// In TwoWay mode a ModifiedLocally file is downloaded when AllowUpload is false, even if
        /// this flag is false.
        /// </summary>
        [DataMember] 
        public bool AllowDownload;

        /// <summary>
        /// Gates deleting local files whose status is RemovedFromServer, in Download and TwoWay
        /// modes.
        /// </summary>
        [DataMember] 
        public bool AllowDeleteLocal;

        /// <summary>
        /// Gates the server-side delete or detach for RemovedLocally files, in Upload and TwoWay
        /// modes.
        /// </summary>
        [DataMember] 
        public bool AllowDeleteServer;
        
        /// <summary>
        /// Passed with AutoSyncToken to every proxy. Each proxy calls RefreshSyncToken before its
        /// first request.
        /// </summary>
        [DataMember] 
        public string WebServiceUrl;
        
        [DataMember]
        public string AutoSyncToken;

        /// <summary>
        /// When this equals a fixed GetString value and DocSetRepDocRID is positive, locally
        /// removed files are detached from the document set instead of having their record deleted.
        /// </summary>
        [DataMember]
        public string StartUpQueueItemType;

        [DataMember]
        public int RepDocRID;

        [DataMember]
        public int DocSetRepDocRID;

        /// <summary>
        /// Passed only to the proxy built by Refresh and to DetachFiles. The other proxies receive
        /// 0 here.
        /// </summary>
        [DataMember] 
        public int RepBORelRID;
        
        /// <summary>
        /// Assigned only by Refresh. Sync dereferences it immediately, so calling Sync first throws
        /// a NullReferenceException.
        /// </summary>
        private ProjectStructure AutoSyncProjectStructure;
		private FileManagerProxy autoSyncWebService;

		/// <summary>
		/// May be null. Refresh checks for null before searching it.
		/// </summary>
		public List<DriveLetterMapping> DriveLetterMappings;

		/// <summary>
		/// Uses a throwaway proxy that is independent of Refresh, with 0 for RepBORelRID. The token
		/// is refreshed before the build number is requested.
		/// </summary>
		public string GetWSBuildNumber()
		{
		    var autoSyncWS = new FileManagerProxy(WebServiceUrl, AutoSyncToken, RepDocRID, DocSetRepDocRID, 0, OrigRALRAREXFullID);
		    autoSyncWS.RefreshSyncToken();
            return autoSyncWS.GetWsBuildNumber();
        }

        /// <summary>
        /// Same pattern as GetWSBuildNumber: a fresh proxy, a token refresh, then one service call
        /// whose string result is returned unchanged.
        /// </summary>
        public string GetAutoSyncZipUrl()
        {
            var autoSyncWS = new FileManagerProxy(WebServiceUrl, AutoSyncToken, RepDocRID, DocSetRepDocRID, 0, OrigRALRAREXFullID);
            autoSyncWS.RefreshSyncToken();
            return autoSyncWS.GetAutoSyncZipUrl();
        }

        /// <summary>
        /// Passes 0 for all three record IDs, so the result doesn't depend on this instance's RID
        /// fields. The int returned by the service is passed straight back to the caller.
        /// </summary>
        public int InitOPSDocumentSet(string RefObjType, int refObjRID)
        {
            var autoSyncWS = new FileManagerProxy(WebServiceUrl, AutoSyncToken, 0, 0, 0, OrigRALRAREXFullID);
            autoSyncWS.RefreshSyncToken();
            return autoSyncWS.InitOpsDocumentSet(RefObjType, refObjRID);
        }

        #region Refresh
        /// <summary>
        /// Rebuilds the working state for Sync. It creates the proxy, refreshes the token, fetches
        /// the server tree, resolves the local root path and initializes the structure, in that
        /// order.
        /// </summary>
        public void Refresh()
		{
            autoSyncWebService = new FileManagerProxy(WebServiceUrl, AutoSyncToken, RepDocRID, DocSetRepDocRID, RepBORelRID, OrigRALRAREXFullID);
            // The token must be refreshed before GetDownloadFolder, which is the first request
            // made on this proxy.
            autoSyncWebService.RefreshSyncToken();

            var serverTreeData = autoSyncWebService.GetDownloadFolder();

            // Each call replaces the previous structure, so no node state carries over from an
            // earlier Refresh.
            AutoSyncProjectStructure = new ProjectStructure();
            // By default the root is AutoSyncPath unchanged. It changes only when a drive mapping
            // matches below.
            var rootProjectFolder = AutoSyncPath;

            // Takes the drive-letter part of the configured path so it can be compared with each
            // mapping's DriveLetter.
            var driveLetter = AutoSyncConfiguration.GetPathPart(autoSyncPath, 433, 422);
            // A null list or no matching entry leaves the root unchanged. If several mappings
            // share a letter, First picks the earliest one.
            if (DriveLetterMappings != null && DriveLetterMappings.Any(d => d.DriveLetter == driveLetter))
            {
                // Replaces the drive letter in AutoSyncPath with that mapping's MachineName, or
                // concatenates them, as ReplaceOrConcat decides.
                rootProjectFolder = AutoSyncConfiguration.ReplaceOrConcat(AutoSyncPath, driveLetter,
                                                                               DriveLetterMappings.First(
                                                                                                       d =>
                                                                                                       d.DriveLetter ==
                                                                                                       driveLetter).
                                                                                                       MachineName, 257, 360);
            }

            // The structure pairs the resolved local root with the server tree and this instance's
            // RepDocRID. Node statuses and paths used by Sync come from here.
            AutoSyncProjectStructure.Initialize(rootProjectFolder, serverTreeData, RepDocRID);
        }
		#endregion

		#region Sync
		/// <summary>
		/// Runs in two phases. First it asks the server to create records for new local folders,
		/// then it handles each file node by status and mode. Finally it saves the project file.
		/// </summary>
		public void Sync()
		{
            Logger.Info(ProjectConfiguration.Concatenate(ProjectNode.GetString(1489917021, 7), AutoSyncProjectStructure.ProjectRootFolder, 645, 708));
            
            #region Refresh Server RepDoc IDs

            // One flat list of file nodes drawn from the root. The same list feeds both the
            // batch-upload step and the per-file loop.
            var serverPaths = new List<ProjectFileNode>();
            AutoSyncProjectStructure.rootNode.AddAllFileChildNodesToList(serverPaths, true, true, new List <string>());
            
            // If the root node is checked out, the whole folder-registration step is skipped, but
            // the per-file loop still runs.
            if (!IsProjectNodeLockedByCheckOut(AutoSyncProjectStructure.rootNode))
            {
                // Selects local-only files whose parent folder has no server record yet, marked by
                // a RepDocRID of 0.
                var newLocalNodes = serverPaths.Where(f => f.Status == ProjectStructure.ProjectNodeStatus.LocalOnly && f.parentNode.RepDocRID == 0).ToList();

                InitBatchUploadResult checkDataResults =
                    autoSyncWebService.InitBatchUpload(newLocalNodes, AutoSyncProjectStructure.ProjectRootFolder);

                // A null result skips the RID update entirely.
                if (checkDataResults != null)
                {
                    // For each folder the server returned, joins its RelativePath to the project
                    // root to find the matching local node.
                    foreach (FileDTO checkDataResult in checkDataResults.Folders)
                    {
                        // A null lookup result passes through the cast. A non-null node that isn't
                        // a ProjectFolderNode throws InvalidCastException.
                        var projectFolderNode = (ProjectFolderNode) AutoSyncProjectStructure.FindProjectNodeByFullPath(DriveLetterMapping.ConcatObjects(AutoSyncProjectStructure.ProjectRootFolder, ProjectFileNode.GetChar(620, 613), checkDataResult.RelativePath, 282, 323));

                        if (projectFolderNode != null)
                        {
                            // Copies the server-assigned RepDocRID onto the folder node before the
                            // per-file loop begins.
                            projectFolderNode.RepDocRID = checkDataResult.RepDocRID;
                        }
                    }
                }
            }
            #endregion

            // Each file gets its own try block, so an exception on one file is logged and the loop
            // moves on to the next.
            foreach (ProjectFileNode item in serverPaths)
            {
                try
                {
                    // The forced branch takes priority over every SyncMode value and ignores the
                    // Allow flags.
                    if (SyncMode == AutoSyncMode.ForceOneWayDownload || ForceOneWayDownload)
                    {
                        #region ForceOneWayDownload
                        // Anything that differs from the server is replaced with the server copy.
                        // LocalOnly and RemovedFromServer files are deleted. Statuses not listed
                        // are left untouched.
                        switch (item.Status)
                        {
                            case ProjectStructure.ProjectNodeStatus.ModifiedLocally:
                            case ProjectStructure.ProjectNodeStatus.ModifiedOnServer:
                            case ProjectStructure.ProjectNodeStatus.RemovedLocally:
                            case ProjectStructure.ProjectNodeStatus.ServerOnly:
                            case ProjectStructure.ProjectNodeStatus.NeedsRefresh:
                            case ProjectStructure.ProjectNodeStatus.Conflict:
                                Logger.Info(DriveLetterMapping.ConcatArray(new object[] { ProjectNode.GetString(1489916919, 0), item.RepDocRID, ProjectNode.GetString(1489916894, 6), item.FullPath }, 198, 251));
                                // Creates the parent directory of the file's path first, so
                                // ServerOnly files inside new folders can be written.
                                ProjectFileNode.CreateDirectory(AutoSyncConfiguration.GetPathPart(item.FullPath, 929, 948), 59, 84);
                                autoSyncWebService.DownloadFile(item);
                                break;

                            case ProjectStructure.ProjectNodeStatus.RemovedFromServer:
                            case ProjectStructure.ProjectNodeStatus.LocalOnly:
                                Logger.Info(DriveLetterMapping.ConcatArray(new object[] { ProjectNode.GetString(1489916861, 6), item.RepDocRID, ProjectNode.GetString(1489916890, 2), item.FullPath }, 28, 33));
                                // Building a FileInfo doesn't touch the disk. The existence check
                                // below decides whether a delete happens.
                                var localFile = new FileInfo(item.FullPath);
                                if (DriveLetterMapping.FileExists(localFile, 147, 173))
                                {
                                    AutoSyncConfiguration.DeleteFile(localFile, 466, 504);
                                }
                                break;
                        }
                        #endregion ForceOneWayDownload
                    }
                    else if (SyncMode == AutoSyncMode.Download)
                    {
                        #region Download
                        // Unlike the forced branch, Conflict and NeedsRefresh are ignored here,
                        // and LocalOnly files are left in place.
                        switch (item.Status)
                        {
                            case ProjectStructure.ProjectNodeStatus.ModifiedLocally:
                            case ProjectStructure.ProjectNodeStatus.ModifiedOnServer:
                            case ProjectStructure.ProjectNodeStatus.RemovedLocally:
                            case ProjectStructure.ProjectNodeStatus.ServerOnly:
                                if (AllowDownload)
                                {
                                    Logger.Info(DriveLetterMapping.ConcatArray(new object[] { ProjectNode.GetString(1489916913, 6), item.RepDocRID, ProjectNode.GetString(1489916894, 6), item.FullPath }, 913, 940));
                                    ProjectFileNode.CreateDirectory(AutoSyncConfiguration.GetPathPart(item.FullPath, 1008, 997), 565, 602);
                                    autoSyncWebService.DownloadFile(item);
                                }
                                else
                                {
                                    Logger.Debug(ProjectNode.GetString(1489916683, 8));
                                }
                                break;

                            case ProjectStructure.ProjectNodeStatus.RemovedFromServer:
                                // Only files removed on the server are deleted locally, and only
                                // when this flag allows it.
                                if (AllowDeleteLocal)
                                {
                                    Logger.Info(DriveLetterMapping.ConcatArray(new object[] { ProjectNode.GetString(1489916861, 6), item.RepDocRID, ProjectNode.GetString(1489916894, 6), item.FullPath }, 989, 992));
                                    var localFile = new FileInfo(item.FullPath);
                                    if (DriveLetterMapping.FileExists(localFile, 403, 429))
                                    {
                                        AutoSyncConfiguration.DeleteFile(localFile, 292, 270);
                                    }
                                }
                                else
                                {
                                    Logger.Debug(ProjectNode.GetString(1489916754, 1));
                                }
                                break;
                        }
                        #endregion Download
                    }
                    else if (SyncMode == AutoSyncMode.Upload)
                    {
                        #region Upload
                        // The local copy wins in this mode. ModifiedOnServer and RemovedFromServer
                        // files are uploaded too, and locally removed files are deleted or
                        // detached on the server.
                        switch (item.Status)
                        {
                            case ProjectStructure.ProjectNodeStatus.ModifiedLocally:
                            case ProjectStructure.ProjectNodeStatus.ModifiedOnServer:
                            case ProjectStructure.ProjectNodeStatus.RemovedFromServer:
                            case ProjectStructure.ProjectNodeStatus.LocalOnly:
                                if (AllowUpload)
                                {
                                    // The check is per file: a checked-out file is only logged and
                                    // skipped, while the rest of the loop carries on.
                                    if (IsProjectNodeLockedByCheckOut(item))
                                    {
                                        Logger.Debug(AutoSyncConfiguration.ReplaceOrConcat(ProjectNode.GetString(1489916569, 2), item.Name, ProjectNode.GetString(1489916566, 5), 514, 616));
                                    }
                                    else
                                    {
                                        Logger.Info(ProjectConfiguration.Concatenate(ProjectNode.GetString(1489916778, 7), item.FullPath, 210, 147));
                                        autoSyncWebService.UploadFile(item);
                                    }
                                }
                                else
                                {
                                    Logger.Debug(ProjectNode.GetString(1489916605, 4));
                                }
                                break;

                            case ProjectStructure.ProjectNodeStatus.RemovedLocally:
                                if (AllowDeleteServer)
                                {
                                    if (IsProjectNodeLockedByCheckOut(item))
                                    {
                                        Logger.Debug(AutoSyncConfiguration.ReplaceOrConcat(ProjectNode.GetString(1489916575, 4), item.Name, ProjectNode.GetString(1489916563, 0), 1013, 927));
                                    }
                                    else if (StartUpQueueItemType == ProjectNode.GetString(1489916628, 3) && DocSetRepDocRID > 0)
                                    {
                                        Logger.Info(DriveLetterMapping.ConcatArray(new object[] { ProjectNode.GetString(1489916622, 6), item.RepDocRID, ProjectNode.GetString(1489916893, 5), item.FullPath, ProjectNode.GetString(1489916621, 8), DocSetRepDocRID }, 83, 110));
                                        // Detaches the file from the document set with
                                        // DocSetRepDocRID and RepBORelRID, instead of deleting its
                                        // record.
                                        autoSyncWebService.DetachFiles(item, DocSetRepDocRID, RepBORelRID);
                                    }
                                    else
                                    {
                                        Logger.Info(DriveLetterMapping.ConcatArray(new object[] { ProjectNode.GetString(1489916858, 1), item.RepDocRID, ProjectNode.GetString(1489916891, 3), item.FullPath, ProjectNode.GetString(1489916648, 7) }, 91, 102));
                                        // Deletes the file's server record first. The parent
                                        // folder's record is considered only afterwards.
                                        autoSyncWebService.DeleteRepDoc(item);
                                        var parentFolder = new DirectoryInfo(AutoSyncConfiguration.GetPathPart(item.FullPath, 672, 693));
                                        // The parent's server record is also deleted only when the
                                        // local folder no longer exists and the parent has a
                                        // server record (RepDocRID greater than 0).
                                        if (parentFolder != null && !MyFileManagerServiceClient.DirectoryExists(parentFolder, 920, 973) &&
                                            item.parentNode != null && item.parentNode.RepDocRID > 0)
                                        {
                                            autoSyncWebService.DeleteRepDoc(item.parentNode);
                                        }
                                    }
                                }
                                else
                                {
                                    Logger.Debug(ProjectNode.GetString(1489916445, 3));
                                }
                                break;
                        }
                        #endregion Upload
                    }
                    else
                    {
                        #region TwoWay
                        // Each status maps to one direction. Local changes go up, server changes
                        // come down, and deletions propagate in the direction they happened, each
                        // gated by its flag.
                        switch (item.Status)
                        {
                            #region LocalOnly
                            case ProjectStructure.ProjectNodeStatus.LocalOnly:
                                if (AllowUpload)
                                {
                                    if (IsProjectNodeLockedByCheckOut(item))
                                    {
                                        Logger.Debug(AutoSyncConfiguration.ReplaceOrConcat(ProjectNode.GetString(1489916572, 7), item.Name, ProjectNode.GetString(1489916563, 0), 0, 106));
                                    }
                                    else
                                    {
                                        Logger.Info(ProjectConfiguration.Concatenate(ProjectNode.GetString(1489916779, 6), item.FullPath, 141, 204));
                                        autoSyncWebService.UploadFile(item);
                                    }
                                }
                                else
                                {
                                    Logger.Debug(ProjectNode.GetString(1489916605, 4));
                                }
                                break;
                            #endregion LocalOnly

                            #region ModifiedLocally
                            // A local edit is uploaded when uploads are allowed. Otherwise the
                            // server copy is downloaded over it, without checking AllowDownload.
                            case ProjectStructure.ProjectNodeStatus.ModifiedLocally:
                                if (AllowUpload)
                                {
                                    if (IsProjectNodeLockedByCheckOut(item))
                                    {
                                        Logger.Debug(AutoSyncConfiguration.ReplaceOrConcat(ProjectNode.GetString(1489916573, 6), item.Name, ProjectNode.GetString(1489916560, 3), 246, 156));
                                    }
                                    else
                                    {
                                        Logger.Info(ProjectConfiguration.Concatenate(ProjectNode.GetString(1489916778, 7), item.FullPath, 729, 664));
                                        autoSyncWebService.UploadFile(item);
                                    }
                                }
                                else
                                {
                                    Logger.Debug(DriveLetterMapping.ConcatArray(new object[] { ProjectNode.GetString(1489916462, 5), item.RepDocRID, ProjectNode.GetString(1489916894, 6), item.FullPath }, 722, 751));
                                    autoSyncWebService.DownloadFile(item);
                                }
                                break;
                            #endregion ModifiedLocally

                            #region ModifiedOnServer / ServerOnly
                            // New or changed server files are downloaded after their parent
                            // directory has been ensured.
                            case ProjectStructure.ProjectNodeStatus.ModifiedOnServer:
                            case ProjectStructure.ProjectNodeStatus.ServerOnly:
                                if (AllowDownload)
                                {
                                    Logger.Info(DriveLetterMapping.ConcatArray(new object[] { ProjectNode.GetString(1489916919, 0), item.RepDocRID, ProjectNode.GetString(1489916894, 6), item.FullPath }, 434, 399));
                                    ProjectFileNode.CreateDirectory(AutoSyncConfiguration.GetPathPart(item.FullPath, 329, 348), 1021, 914);
                                    autoSyncWebService.DownloadFile(item);
                                }
                                else
                                {
                                    Logger.Debug(ProjectNode.GetString(1489916674, 1));
                                }
                                break;
                            #endregion ModifiedOnServer / ServerOnly

                            #region RemovedFromServer
                            // The local file is deleted only if it still exists, so a file that is
                            // already gone causes no error.
                            case ProjectStructure.ProjectNodeStatus.RemovedFromServer:
                                if (AllowDeleteLocal)
                                {
                                    Logger.Info(DriveLetterMapping.ConcatArray(new object[] { ProjectNode.GetString(1489916859, 0), item.RepDocRID, ProjectNode.GetString(1489916891, 3), item.FullPath }, 694, 651));
                                    var localFile = new FileInfo(item.FullPath);
                                    if (DriveLetterMapping.FileExists(localFile, 27, 37))
                                    {
                                        AutoSyncConfiguration.DeleteFile(localFile, 173, 135);
                                    }
                                }
                                else
                                {
                                    Logger.Debug(ProjectNode.GetString(1489916754, 1));
                                }
                                break;
                            #endregion RemovedFromServer

                            #region RemovedLocally
                            // Same decision order as Upload mode: a checked-out file is skipped, a
                            // document-set start-up detaches, and anything else deletes the
                            // record.
                            case ProjectStructure.ProjectNodeStatus.RemovedLocally:
                                if (AllowDeleteServer)
                                {
                                    if (IsProjectNodeLockedByCheckOut(item))
                                    {
                                        Logger.Debug(ProjectNode.GetString(1489916574, 5) + item.Name + ProjectNode.GetString(1489916571, 8));
                                    }
                                    else if (StartUpQueueItemType == ProjectNode.GetString(1489916639, 8) && DocSetRepDocRID > 0)
                                    {
                                        Logger.Info(DriveLetterMapping.ConcatArray(new object[] { ProjectNode.GetString(1489916608, 8), item.RepDocRID, ProjectNode.GetString(1489916894, 6), item.FullPath, ProjectNode.GetString(1489916613, 0), DocSetRepDocRID }, 749, 720));
                                        autoSyncWebService.DetachFiles(item, DocSetRepDocRID, RepBORelRID);
                                    }
                                    else
                                    {
                                        Logger.Info(string.Concat(new object[] { ProjectNode.GetString(1489916851, 8), item.RepDocRID, ProjectNode.GetString(1489916880, 8), item.FullPath, ProjectNode.GetString(1489916651, 4) }));
                                        autoSyncWebService.DeleteRepDoc(item);
                                        // This branch resolves the parent with
                                        // Path.GetDirectoryName and DirectoryInfo.Exists, while
                                        // Upload mode uses the GetPathPart and DirectoryExists
                                        // helpers.
                                        var parentFolder = new DirectoryInfo(Path.GetDirectoryName(item.FullPath));
                                        if (parentFolder != null && !parentFolder.Exists &&
                                            item.parentNode != null && item.parentNode.RepDocRID > 0)
                                        {
                                            autoSyncWebService.DeleteRepDoc(item.parentNode);
                                        }
                                    }
                                }
                                else
                                {
                                    Logger.Debug(ProjectNode.GetString(1489916447, 1));
                                }
                                break;
                            #endregion RemovedLocally
                        }
                        #endregion TwoWay
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions whose message starts with a particular prefix are logged with the
                    // file's path. All others get a generic message plus the exception.
                    if (ex.Message.StartsWith(ProjectNode.GetString(1489916327, 3)))
                    {
                        Logger.Error(ProjectNode.GetString(1489916398, 4) + item.FullPath, ex);
                    }
                    else
                    {
                        Logger.Error(ProjectNode.GetString(1489916188, 4), ex);
                    }
                }
            }

            // Reached after every item, even those that failed inside the loop. An exception
            // thrown before the loop, for example by InitBatchUpload, propagates and skips the
            // save.
            Logger.Info(ProjectNode.GetString(1489916160, 4) + AutoSyncProjectStructure.ProjectRootFolder);
            AutoSyncProjectStructure.SaveProjectFile();
        }

        #endregion Sync

        /// <summary>
        /// Returns true only when the node has server data and its CheckOutStatus equals one of two
        /// fixed strings. Nodes with a null fileDTO, such as ones the server doesn't know, count as
        /// unlocked. The == comparison is ordinal and case-sensitive.
        /// </summary>
        public bool IsProjectNodeLockedByCheckOut(ProjectNode projectNode)
        {
            if (projectNode.fileDTO == null)
            {
                return false;
            }

            if (projectNode.fileDTO.CheckOutStatus == ProjectNode.GetString(1489916192, 7))
            {
                return true;
            }

            if (projectNode.fileDTO.CheckOutStatus == ProjectNode.GetString(1489916240, 0))
            {
                return true;
            }
            return false;
        }
    }
}
