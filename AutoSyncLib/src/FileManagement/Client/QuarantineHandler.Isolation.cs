/*
 * Runs one-shot service operations on server document records, wrapping a single node id or a list
 * of node paths into the arrays the service expects. Each method builds a fresh client, sends the
 * sync token and API key as headers inside an OperationContextScope, and turns a server error
 * header into the thrown exception.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

using AutoSyncLib;
using AutoSyncLib.FileManagerServiceReference;


namespace FileManagement.Client
{
    partial class FileManagerProxy
    {
        public void DeleteRepDoc(ProjectNode node)
        {
            AutoSyncLib.FileManagerServiceReference.FileManagerServiceClient FMC = CreateClient();

            using (OperationContextScope scope = new OperationContextScope(FMC.InnerChannel))
            {
                AddHeaders(this.settings.SyncToken, settings.ApiKey);

                // The single node is wrapped in one-element id and name arrays.
                try { FMC.DeleteRepDocs(new int[] { node.RepDocRID }, new string[] { node.Name }, true); }
                catch (Exception XCP) { MarshalException(XCP); throw; }
            }
        }

        public void DetachFiles(ProjectNode node, int releaseId, int documentSetId)
        {
            AutoSyncLib.FileManagerServiceReference.FileManagerServiceClient FMC = CreateClient();

            using (OperationContextScope scope = new OperationContextScope(FMC.InnerChannel))
            {
                AddHeaders(this.settings.SyncToken, settings.ApiKey);

                try { FMC.DetachFilesFromReleaseOrDocumentSet(new int[] { node.RepDocRID }, releaseId, documentSetId); }
                catch (Exception XCP) { MarshalException(XCP); throw; }
            }
        }

        /// <summary>
        /// externalPath must not be null, since its Length is read first. Paths from GetPathPart
        /// that begin with it, ignoring case, lose that prefix: external C:\Data and path
        /// C:\data\sub\a.txt give \sub\a.txt, keeping the leading separator. An empty externalPath
        /// matches every path and removes nothing.
        /// </summary>
        public AutoSyncLib.FileManagerServiceReference.InitBatchUploadResult InitBatchUpload(System.Collections.Generic.IEnumerable<AutoSyncLib.ProjectNode> nodes, string externalPath)
        {
            // ToList runs the nodes sequence once, before any request is sent.
            System.Collections.Generic.List<ProjectNode> nlist = nodes.ToList();
            int remove_beginning_characters_lenght = 0;

            // remove the initial external path from each path, if it begins with it
            if (externalPath.Length > 0)
                remove_beginning_characters_lenght = externalPath.Length;

            string[] paths = nlist.Select(_prj =>
            {
                string _path = AutoSyncLib.AutoSyncConfiguration.GetPathPart(_prj.FullPath, 651, 670);
                return _path.StartsWith(externalPath, StringComparison.OrdinalIgnoreCase) ? _path.Substring(remove_beginning_characters_lenght) : _path;
            }).ToArray();

            AutoSyncLib.FileManagerServiceReference.FileManagerServiceClient FMC = CreateClient();

            using (OperationContextScope scope = new OperationContextScope(FMC.InnerChannel))
            {
                AddHeaders(this.settings.SyncToken, settings.ApiKey);

                AutoSyncLib.FileManagerServiceReference.InitBatchUploadResult result;

                // The batch goes to the document set and folder from settings, with an empty
                // second string array and a null last argument.
                try { result = FMC.InitializeBatchUpload(settings.DocumentSetId, settings.FolderId, paths, new string[] { }, null); }
                catch (Exception XCP) { MarshalException(XCP); throw; }

                return result;
            }
        }

        public int InitOpsDocumentSet(string name, int id)
        {
            AutoSyncLib.FileManagerServiceReference.FileManagerServiceClient FMC = CreateClient();

            using (OperationContextScope scope = new OperationContextScope(FMC.InnerChannel))
            {
                AddHeaders(this.settings.SyncToken, settings.ApiKey);

                try{ return FMC.InitOPSDocumentSet(name, id);}
                catch (Exception XCP) { MarshalException(XCP); throw; }
            }
        }
    }
}
