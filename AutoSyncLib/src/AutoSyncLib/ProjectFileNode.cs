/*
 * Tracks one file's local and server state and derives a sync status from both. Only
 * FileModifiedDate, LocalRepDocFileVersion and LocalHash carry DataMember, so after a DataContract
 * round trip the server fields, lengths and ExistsLocally must be set again before Status is read.
 */
using System;
using System.Runtime.Serialization;
using Melvofen.IO;
using Ionic.Zip;
using Amazon.S3.Transfer;
using Amazon.S3;
using Amazon.S3.Model;
using log4net;
using System.ComponentModel;

namespace AutoSyncLib
{
    [DataContract]
    public class ProjectFileNode : ProjectNode, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public const string CHECKOUTSTATUS_CHECKEDOUT = "CheckedOut";
        public const string CHECKOUTSTATUS_CHECKEDOUTBYME = "CheckedOutByMe";
        public const string CHECKOUTSTATUS_CHECKEDIN = "CheckedIn";
        public const string CHECKOUTSTATUS_CANBECHECKEDIN = "CanBeCheckedIn";
        public const string CHECKOUTSTATUS_DISABLED = "Disabled";

        public DateTime FileModifiedDateOnLastHashCalc;

        [DataMember]
        public DateTime FileModifiedDate;

        [DataMember]
        public int LocalRepDocFileVersion;

        [DataMember]
        public string LocalHash;
        
        public long FileLengthLocal;
        public long FileLengthServer;
        
        public string ServerHash;
        public int ServerRepDocFileVersion;
        
        public bool ExistsLocally;

        public bool WasDeleted;


        /// <summary>
        /// Computed again on every read. A non-empty ServerHash, with fileDTO either null or not
        /// flagged Deleted, counts as the file being present on the server.
        /// </summary>
        public ProjectStructure.ProjectNodeStatus Status
        {
            get
            {
                if (!string.IsNullOrEmpty(ServerHash) && (fileDTO == null || !fileDTO.Deleted))
                {
                    // The file is on the server but missing locally, and WasDeleted tells a local
                    // removal apart from a file that was never downloaded.
                    if (!ExistsLocally)
                    {
                        if (!WasDeleted)
                            return ProjectStructure.ProjectNodeStatus.ServerOnly;
                        return ProjectStructure.ProjectNodeStatus.RemovedLocally;
                    }

                    if (ProjectNode.StringsMatch(ServerHash, LocalHash, 74, 107))
                        return ProjectStructure.ProjectNodeStatus.Unchanged;

                    // Example: with LocalHash null, lengths 100 and 100, and versions 3 and 4, the
                    // result is ModifiedOnServer; versions 3 and 3 give ModifiedLocally. When the
                    // lengths differ, the same version test below applies, so the version numbers
                    // decide between the two outcomes.
                    if (LocalHash == null || !ProjectNode.StringsMatch(ServerHash, LocalHash, 887, 853))
                    {
                        if (FileLengthLocal == FileLengthServer)
                            return LocalRepDocFileVersion != ServerRepDocFileVersion ? ProjectStructure.ProjectNodeStatus.ModifiedOnServer : ProjectStructure.ProjectNodeStatus.ModifiedLocally;
                    }

                    if (LocalRepDocFileVersion != ServerRepDocFileVersion)
                        return ProjectStructure.ProjectNodeStatus.ModifiedOnServer;

                    return ProjectStructure.ProjectNodeStatus.ModifiedLocally;
                }
                else
                {
                    // With no server hash, only a fileDTO flagged Deleted yields
                    // RemovedFromServer; anything else, including a null fileDTO, falls through to
                    // LocalOnly.
                    if (fileDTO != null)
                    {
                        if (fileDTO.Deleted)
                            return ProjectStructure.ProjectNodeStatus.RemovedFromServer;
                    }
                }
                return ProjectStructure.ProjectNodeStatus.LocalOnly;
            }
        }
    }
}
