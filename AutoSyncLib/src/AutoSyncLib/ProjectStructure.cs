/*
 * Builds and saves an in-memory tree of a project folder that merges what is on local disk with
 * the server's FileDTO listing and with per-file state saved from an earlier run. Initialize
 * prepares the root folder and loads the saved file nodes from the XML project file.
 * RefreshStructureTree then walks the tree depth-first: it creates nodes for local entries, hashes
 * files whose content may have changed, and overlays server entries through SetProperties. Every
 * node ends up in a map keyed by full path, which lookups and removals use, and SerializeToXml
 * writes the file nodes back. Local directory entries are read through cached dynamic call sites
 * rather than static typing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using AutoSyncLib.FileManagerServiceReference;
using log4net;
using Microsoft.CSharp.RuntimeBinder;

namespace AutoSyncLib
{
    public class ProjectStructure
    {
        #region Enums

        public enum ProjectNodeStatus
        {
            Unchanged,
            ModifiedLocally,
            ModifiedOnServer,
            RemovedLocally,
            RemovedFromServer,
            LocalOnly,
            ServerOnly,
            NeedsRefresh,
            Conflict,
        }

        #endregion

        #region Constants and Fields

        static readonly ILog s_log = LogManager.GetLogger(typeof(ProjectStructure));

        /// <summary>
        /// Both names are decoded once when the type initializes. ProjectFileName is the name of
        /// the XML state file written into the root folder, and files matching either name are left
        /// out of the tree during refresh.
        /// </summary>
        public static string ProjectFileName = ProjectNode.DecodeString(1489916525, 8);
        public static string DocSetProjectFileName = ProjectNode.DecodeString(1489916290, 5);

        /// <summary>
        /// Root of the node tree; Initialize and ResetProjectStructure each replace it with a fresh
        /// node.
        /// </summary>
        public ProjectFolderNode rootNode;

        /// <summary>
        /// Root path with trailing separators removed; the project file path is built from it.
        /// </summary>
        public string ProjectRootFolder;

        /// <summary>
        /// Holds two path-keyed maps. ProjectNodes holds every node in the current tree.
        /// ProjectFileNodes holds the file nodes read from the saved project file, which refresh
        /// consults to carry hashes and versions across runs.
        /// </summary>
        private MyFileManagerServiceClient.ProjectLookup projectLookup;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Starts with empty maps so Initialize can add the root and refresh can add children
        /// straight away.
        /// </summary>
        public ProjectStructure()
        {
            rootNode = new ProjectFolderNode();
            projectLookup.ProjectNodes = new Dictionary<string, ProjectNode>();
            projectLookup.ProjectFileNodes = new Dictionary<string, ProjectFileNode>();
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Order matters: saved nodes must be loaded before RefreshStructureTree, which looks up
        /// each file's saved hash and version. ProjectNodes.Add throws on an existing key, so the
        /// lookup must not yet hold rootPath, as after construction or ResetProjectStructure.
        /// </summary>
        public void Initialize(string rootPath, FileDTO rootFileDTO, int repDocRID)
        {
            // Example: "C:\proj\" becomes "C:\proj". The map key for the root below is rootPath as
            // passed, not this trimmed value.
            ProjectRootFolder = rootPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            if (!Directory.Exists(ProjectRootFolder))
            {
                Directory.CreateDirectory(ProjectRootFolder);
            }

            var rootFolder = new Melvofen.IO.DirectoryInfo(rootPath);
            rootNode = new ProjectFolderNode();
            rootNode.Name = rootFolder.Name;
            rootNode.FullPath = rootFolder.FullName;
            rootNode.RepDocRID = repDocRID;
            rootNode.fileDTO = rootFileDTO;
            projectLookup.ProjectNodes.Add(rootPath, rootNode);
            LoadProjectDataFromProjectFile();
            RefreshStructureTree(rootNode);
        }

        /// <summary>
        /// Hashes, one at a time on the calling thread, each file node that exists locally but
        /// still has no LocalHash, such as one whose earlier hash attempt failed in ProcessFile.
        /// </summary>
        public void ForceHashCalculateSynchronized()
        {
            var fileNodes = projectLookup.ProjectNodes.Values.Where(node => node is ProjectFileNode && (node as ProjectFileNode).ExistsLocally && (node as ProjectFileNode).LocalHash == null).Cast<ProjectFileNode>().ToList();

            fileNodes.ForEach(ProcessFile);
        }

        /// <summary>
        /// Replaces the saved-file map with the nodes read from the project file; the current tree
        /// and path map are not touched.
        /// </summary>
        public void LoadProjectDataFromProjectFile()
        {
            // Try to load serialized representation from project file
            var projConfig = DeserializeFromXml();
            projectLookup.ProjectFileNodes = projConfig.Nodes;
        }

        /// <summary>
        /// Clears the tree and the path map so Initialize can run again without duplicate-key
        /// failures; the saved-file map is left as is.
        /// </summary>
        public void ResetProjectStructure()
        {
            rootNode = new ProjectFolderNode();
            projectLookup.ProjectNodes = new Dictionary<string, ProjectNode>();
        }

        /// <summary>
        /// Computes the SHA-256 of the file's current contents and stores it together with the
        /// FileModifiedDate the hash corresponds to. Any failure, such as a locked or vanished
        /// file, is written to the console and leaves both fields unchanged.
        /// </summary>
        private void ProcessFile(ProjectFileNode projectFileNode)
        {
            var file = new Melvofen.IO.FileInfo(projectFileNode.FullPath);

            try
            {
                using (var fs = file.Open(FileMode.Open, FileAccess.Read))
                {
                    var hash = ProjectStructure.CalculateHashSHA256(fs);

                    // Update the local hash
                    projectFileNode.LocalHash = hash;

                    // Cache away the changed date that corresponds to the hash (if the date changes, so should the hash)
                    projectFileNode.FileModifiedDateOnLastHashCalc = projectFileNode.FileModifiedDate;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Rewinds the stream first, so the hash covers the whole content whatever its position;
        /// the stream must be seekable. The result is BitConverter's uppercase hex with hyphens: 32
        /// bytes give 95 characters, e.g. "E3-B0-C4-..." for an empty stream.
        /// </summary>
        public static string CalculateHashSHA256(Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            var buffered = new BufferedStream(stream, 2024000);
            var sha256 = new System.Security.Cryptography.SHA256Managed();
            var bytes = sha256.ComputeHash(buffered);
            return BitConverter.ToString(bytes);
        }

        public void SaveProjectFile()
        {
            SerializeToXml();
        }

        /// <summary>
        /// Returns null when the path is absent. Keys use the default string comparer, so the full
        /// path must match exactly, including case.
        /// </summary>
        public ProjectNode FindProjectNodeByFullPath(String fullPath)
        {
            ProjectNode projectNode = null;
            projectLookup.ProjectNodes.TryGetValue(fullPath, out projectNode);
            return projectNode;
        }

        /// <summary>
        /// For each node, deletes the file on disk, then detaches the node from its parent's
        /// children and from the path map. Each parentNode must be a ProjectFolderNode. An
        /// exception from File.Delete stops the loop, leaving earlier nodes removed and later ones
        /// untouched.
        /// </summary>
        public void RemoveProjectFiles(List<ProjectFileNode> projectFileNodes)
        {
            foreach (var projectFileNode in projectFileNodes)
            {
                // Remove the file locally
                File.Delete(projectFileNode.FullPath);

                // Remove it from the project structure
                (projectFileNode.parentNode as ProjectFolderNode).ChildNodes.Remove(projectFileNode);
                this.RemoveProjectNodeByFullPath(projectFileNode.FullPath);
            }
        }

        /// <summary>
        /// Drops only the map entry; the node stays in its parent's ChildNodes, and descendants of
        /// a folder stay in the map.
        /// </summary>
        public void RemoveProjectNodeByFullPath(String fullPath)
        {
            projectLookup.ProjectNodes.Remove(fullPath);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds one folder's children in three stages: local subfolders and files from disk, then
        /// server entries from the folder's fileDTO matched to them, then insertion into the map
        /// and tree with recursion into each child folder. A folder missing locally still gets its
        /// server children, so server-only subtrees are built too.
        /// </summary>
        private void RefreshStructureTree(ProjectFolderNode projectFolderNode)
        {
            var dir = new Melvofen.IO.DirectoryInfo(projectFolderNode.FullPath);
            var allNodeChildren = new List<ProjectNode>();

            if (dir.Exists)
            {
                // The listings are kept as object and read through the dynamic helpers below, with
                // each member name supplied by ProjectNode.DecodeString.
                object localFiles = dir.GetFiles();
                object localFolders = dir.GetDirectories();

                // Each subfolder becomes a node whose full path and name are read from the entry;
                // subfolders are not filtered.
                foreach (var folder in ConvertDynamic(ref CallSiteCache.enumerateChildrenSite, localFolders))
                {
                    var folderNode = new ProjectFolderNode();
                    folderNode.parentNode = projectFolderNode;
                    folderNode.FullPath = ConvertDynamic(ref CallSiteCache.toStringSite, GetDynamicMember(ref CallSiteCache.getFullPathSite, ProjectNode.DecodeString(1489916489, 7), folder));
                    folderNode.Name = ConvertDynamic(ref CallSiteCache.toNameStringSite, GetDynamicMember(ref CallSiteCache.getNameSite, ProjectNode.DecodeString(1489916493, 8), folder));
                    allNodeChildren.Add(folderNode);
                }

                foreach (var fsFile in ConvertDynamic(ref CallSiteCache.enumerateEntriesSite, localFiles))
                {
                    // Mirrors a short-circuit AND. When the first comparison against
                    // ProjectFileName is false, that false is the result; otherwise it is combined
                    // with a second comparison against DocSetProjectFileName. A file is kept only
                    // when it matches neither name.
                    var isNotProjectFile = NotEqualDynamic(ref CallSiteCache.notEqualNullSite, GetDynamicMember(ref CallSiteCache.getFileNameSite, ProjectNode.DecodeString(1489916484, 1), fsFile), ProjectFileName);
                    var isSyncableFile = TestDynamic(ref CallSiteCache.isFalseSite, ExpressionType.IsFalse, isNotProjectFile)
                        ? isNotProjectFile
                        : AndDynamic(ref CallSiteCache.logicalAndSite, isNotProjectFile, NotEqualDynamic(ref CallSiteCache.notEqualStringSite, GetDynamicMember(ref CallSiteCache.getRootNameSite, ProjectNode.DecodeString(1489916483, 6), fsFile), DocSetProjectFileName));

                    if (!TestDynamic(ref CallSiteCache.isTrueSite, ExpressionType.IsTrue, isSyncableFile))
                    {
                        continue;
                    }

                    var fileNode = new ProjectFileNode();
                    fileNode.ExistsLocally = true;
                    fileNode.parentNode = projectFolderNode;
                    // The full path read here is also the key for the saved-node lookup below.
                    fileNode.FileModifiedDate = ConvertDynamic(ref CallSiteCache.toDateTimeSite, GetDynamicMember(ref CallSiteCache.getLastWriteSite, ProjectNode.DecodeString(1489916537, 5), fsFile));
                    fileNode.FullPath = ConvertDynamic(ref CallSiteCache.toPathStringSite, GetDynamicMember(ref CallSiteCache.getPathSite, ProjectNode.DecodeString(1489916492, 2), fsFile));
                    fileNode.Name = ConvertDynamic(ref CallSiteCache.toNameSite, GetDynamicMember(ref CallSiteCache.getEntryNameSite, ProjectNode.DecodeString(1489916487, 2), fsFile));
                    fileNode.FileLengthLocal = ConvertDynamic(ref CallSiteCache.toLengthSite, GetDynamicMember(ref CallSiteCache.getLengthPropertySite, ProjectNode.DecodeString(1489916526, 2), fsFile));

                    ProjectFileNode dbProjectFileNode = null;
                    // Three cases decide whether to hash. A saved node with a different modified
                    // date is rehashed, keeping its saved local version. One with the same date
                    // reuses its saved hash and version, hashing only if the hash is empty. A file
                    // with no saved node is always hashed.
                    projectLookup.ProjectFileNodes.TryGetValue(fileNode.FullPath, out dbProjectFileNode);

                    // If there was an existing DB node, maybe update fields
                    if (dbProjectFileNode != null)
                    {
                        // If file modified dates are different, then blow away old hash so a new one will be calculated
                        if (dbProjectFileNode.FileModifiedDate != fileNode.FileModifiedDate)
                        {
                            fileNode.LocalRepDocFileVersion = dbProjectFileNode.LocalRepDocFileVersion;
                            ProcessFile(fileNode);
                        }
                        // If file modified dates are the same, copy state from database file node
                        else
                        {
                            // Preserve the fields that we want
                            fileNode.LocalRepDocFileVersion = dbProjectFileNode.LocalRepDocFileVersion;
                            fileNode.LocalHash = dbProjectFileNode.LocalHash;
                            if (string.IsNullOrEmpty(fileNode.LocalHash))
                            {
                                ProcessFile(fileNode);
                            }
                        }
                    }
                    else
                    {
                        ProcessFile(fileNode);
                    }

                    allNodeChildren.Add(fileNode);
                }
            }

            // Server entries are matched against the local children by exact name and by kind:
            // folder to folder, file to file.
            if (projectFolderNode.fileDTO != null)
            {
                var allNodeChildFileDTOs = projectFolderNode.fileDTO.ChildFileDTOs;
                for (int i = 0; i < allNodeChildFileDTOs.Length; i++)
                {
                    var childFileDTO = allNodeChildFileDTOs[i];

                    // Each name is appended to the parent path to form a full path, so names that
                    // could not stand as a single path segment are skipped.
                    if (!IsPlainFileName(childFileDTO.FileName))
                    {
                        s_log.Warn(string.Format("Skipping server entry with invalid file name: {0}", childFileDTO.FileName));
                        continue;
                    }

                    ProjectNode childNode = null;

                    if (childFileDTO.IsDirectory)
                    {
                        childNode = allNodeChildren.FirstOrDefault(n => n.Name == childFileDTO.FileName && n is ProjectFolderNode);
                    }
                    else
                    {
                        childNode = allNodeChildren.FirstOrDefault(n => n.Name == childFileDTO.FileName && n is ProjectFileNode);
                    }

                    // A server entry marked deleted with no local counterpart adds nothing; a
                    // deleted entry that matches a local node still updates it.
                    if (childNode == null && childFileDTO.Deleted)
                    {
                        continue;
                    }

                    if (childNode != null)
                    {
                        SetProperties(projectFolderNode, childNode, childFileDTO);
                    }
                    else
                    {
                        // Server-only entry: a new node of the matching kind built from the server
                        // record alone, so ExistsLocally and LocalHash are not set here.
                        childNode = (childFileDTO.IsDirectory ? new ProjectFolderNode() : (ProjectNode) new ProjectFileNode());

                        SetProperties(projectFolderNode, childNode, childFileDTO);

                        // Set Serialized Data (flags for syncing)
                        if (childFileDTO.IsDirectory == false)
                        {
                            // A saved record for this path means the file was on disk at the last
                            // save but is gone now, so it is flagged WasDeleted; SerializeToXml
                            // keeps such nodes in the project file.
                            ProjectFileNode dbProjectFileNodeWithoutDbFileState = null;
                            projectLookup.ProjectFileNodes.TryGetValue(childNode.FullPath, out dbProjectFileNodeWithoutDbFileState);
                            if (dbProjectFileNodeWithoutDbFileState != null)
                            {
                                (childNode as ProjectFileNode).WasDeleted = true;
                            }
                        }

                        allNodeChildren.Add(childNode);
                    }

                    // Every matched or created node keeps its server record, including folders,
                    // whose ChildFileDTOs the recursive call reads.
                    childNode.fileDTO = childFileDTO;
                }
            }

            // Add the child nodes to the lookup and the tree, then descend into child folders
            foreach (var childNode in allNodeChildren)
            {
                // Add throws if the path is already in the map, so each full path must appear only
                // once per refresh.
                projectLookup.ProjectNodes.Add(childNode.FullPath, childNode);
                projectFolderNode.ChildNodes.Add(childNode);

                if (childNode is ProjectFolderNode)
                {
                    this.RefreshStructureTree(childNode as ProjectFolderNode);
                }
            }
        }

        /// <summary>
        /// Joins the trimmed parent path, one separator and the server name: "C:\proj\" and "a.txt"
        /// give "C:\proj\a.txt". Name and RepDocRID come from the server record for both kinds.
        /// </summary>
        private void SetProperties(ProjectNode parentNode, ProjectNode childNode, FileDTO childFileDTO)
        {
            var parentFullPath = parentNode.FullPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            if (!childFileDTO.IsDirectory)
            {
                childNode.parentNode = parentNode;
                childNode.FullPath = string.Concat(parentFullPath, Path.DirectorySeparatorChar, childFileDTO.FileName);
            }
            else
            {
                childNode.parentNode = parentNode;
                childNode.FullPath = string.Concat(parentFullPath, Path.DirectorySeparatorChar, childFileDTO.FileName);
            }

            childNode.Name = childFileDTO.FileName;
            childNode.RepDocRID = childFileDTO.RepDocRID;

            if (!childFileDTO.IsDirectory)
            {
                var childFileNode = childNode as ProjectFileNode;

                childFileNode.ServerRepDocFileVersion = childFileDTO.RepDocFileVersion;
                childFileNode.FileLengthServer = childFileDTO.FileLength;

                childFileNode.ServerHash = childFileDTO.Hash;

                // If the hashes match, the contents agree, so the local version becomes the
                // server's. Otherwise, a local file with no recorded version (0) also takes the
                // server's version, and a nonzero one is kept. Example: local version 3, server
                // version 5, hashes differ: it stays 3.
                if (childFileNode.LocalHash == childFileDTO.Hash)
                {
                    childFileNode.LocalRepDocFileVersion = childFileDTO.RepDocFileVersion;
                }
                else if (childFileNode.ExistsLocally && childFileNode.LocalRepDocFileVersion == 0)
                {
                    childFileNode.LocalRepDocFileVersion = childFileDTO.RepDocFileVersion;
                }
            }
        }

        /// <summary>
        /// Example: "a.txt" passes; "", ".." and "x/y" fail, the last because '/' is among
        /// Path.GetInvalidFileNameChars on every platform.
        /// </summary>
        private static bool IsPlainFileName(string fileName)
        {
            return !string.IsNullOrEmpty(fileName)
                && fileName != "."
                && fileName != ".."
                && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Each dynamic helper builds its CallSite on first use and stores it through the ref
        /// field, so later calls reuse the site's cached binding. This one converts the value to T,
        /// e.g. a listing to IEnumerable or a member value to DateTime.
        /// </summary>
        private static T ConvertDynamic<T>(ref CallSite<Func<CallSite, object, T>> site, object value)
        {
            if (site == null)
            {
                site = CallSite<Func<CallSite, object, T>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(T), typeof(ProjectStructure)));
            }

            return site.Target(site, value);
        }

        /// <summary>
        /// Reads the member named memberName from target at run time. The name is fixed when the
        /// site is first created, so each site field must always be used with the same name.
        /// </summary>
        private static object GetDynamicMember(ref CallSite<Func<CallSite, object, object>> site, string memberName, object target)
        {
            if (site == null)
            {
                site = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, memberName, typeof(ProjectStructure), new[]
                {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }

            return site.Target(site, target);
        }

        /// <summary>
        /// Returns object because the operator's result type is chosen at run time. The right
        /// operand binds with its compile-time type, string.
        /// </summary>
        private static object NotEqualDynamic(ref CallSite<Func<CallSite, object, string, object>> site, object left, string right)
        {
            if (site == null)
            {
                site = CallSite<Func<CallSite, object, string, object>>.Create(Binder.BinaryOperation(CSharpBinderFlags.None, ExpressionType.NotEqual, typeof(ProjectStructure), new[]
                {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
                }));
            }

            return site.Target(site, left, right);
        }

        /// <summary>
        /// Binds &amp; with the logical flag so it acts on the boolean results of the comparisons;
        /// the short-circuit itself is done by the caller through TestDynamic.
        /// </summary>
        private static object AndDynamic(ref CallSite<Func<CallSite, object, object, object>> site, object left, object right)
        {
            if (site == null)
            {
                site = CallSite<Func<CallSite, object, object, object>>.Create(Binder.BinaryOperation(CSharpBinderFlags.BinaryOperationLogical, ExpressionType.And, typeof(ProjectStructure), new[]
                {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }

            return site.Target(site, left, right);
        }

        /// <summary>
        /// Applies IsTrue or IsFalse to a dynamic value and returns a bool. Like a member name, the
        /// operation is fixed when the site is created, so each site field must keep one operation.
        /// </summary>
        private static bool TestDynamic(ref CallSite<Func<CallSite, object, bool>> site, ExpressionType operation, object value)
        {
            if (site == null)
            {
                site = CallSite<Func<CallSite, object, bool>>.Create(Binder.UnaryOperation(CSharpBinderFlags.None, operation, typeof(ProjectStructure), new[]
                {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }

            return site.Target(site, value);
        }

        #endregion

        #region Serialization

        public void SerializeToXml()
        {
            var projConfig = new ProjectConfiguration();
            // Only file nodes present on disk or flagged as deleted locally are saved, keyed by
            // full path. Folders are rebuilt from disk and server records on each load.
            projConfig.Nodes = projectLookup.ProjectNodes.Where(n => n.Value is ProjectFileNode && ((n.Value as ProjectFileNode).ExistsLocally || (n.Value as ProjectFileNode).WasDeleted)).ToDictionary((KeyValuePair<string, ProjectNode> pair) => pair.Key, (KeyValuePair<string, ProjectNode> pair) => pair.Value as ProjectFileNode);
            // FileMode.Create replaces any existing project file. ProjectRootFolder must already
            // be set by Initialize, or the path has no folder part.
            using (FileStream stream = new System.IO.FileStream(String.Format(@"{0}\{1}", ProjectRootFolder, ProjectFileName), FileMode.Create))
            {
                DataContractSerializer dcs = new DataContractSerializer(typeof(ProjectConfiguration));
                dcs.WriteObject(stream, projConfig);
            }
        }

        /// <summary>
        /// Returns the saved configuration, or a new ProjectConfiguration when the file is absent
        /// or cannot be read. A read failure is logged as an error rather than thrown.
        /// </summary>
        public ProjectConfiguration DeserializeFromXml()
        {
            var projFile = String.Format(@"{0}\{1}", ProjectRootFolder, ProjectFileName);

            if (File.Exists(projFile))
            {
                try
                {
                    using (var stream = new System.IO.FileStream(projFile, FileMode.Open))
                    {
                        var dcs = new DataContractSerializer(typeof (ProjectConfiguration));
                        var projConfig = (ProjectConfiguration) dcs.ReadObject(stream);
                        return projConfig;
                    }
                }
                catch (Exception ex)
                {
                    s_log.Error(ex);
                }
            }

            return new ProjectConfiguration();
        }

        #endregion

        /// <summary>
        /// One static slot per dynamic operation in RefreshStructureTree, shared by all instances;
        /// each starts null and is filled by the helper that first uses it.
        /// </summary>
        private static class CallSiteCache
        {
            public static CallSite<Func<CallSite, object, IEnumerable>> enumerateChildrenSite;
            public static CallSite<Func<CallSite, object, string>> toStringSite;
            public static CallSite<Func<CallSite, object, object>> getFullPathSite;
            public static CallSite<Func<CallSite, object, string>> toNameStringSite;
            public static CallSite<Func<CallSite, object, object>> getNameSite;
            public static CallSite<Func<CallSite, object, IEnumerable>> enumerateEntriesSite;
            public static CallSite<Func<CallSite, object, bool>> isTrueSite;
            public static CallSite<Func<CallSite, object, string, object>> notEqualNullSite;
            public static CallSite<Func<CallSite, object, object>> getFileNameSite;
            public static CallSite<Func<CallSite, object, bool>> isFalseSite;
            public static CallSite<Func<CallSite, object, object, object>> logicalAndSite;
            public static CallSite<Func<CallSite, object, string, object>> notEqualStringSite;
            public static CallSite<Func<CallSite, object, object>> getRootNameSite;
            public static CallSite<Func<CallSite, object, DateTime>> toDateTimeSite;
            public static CallSite<Func<CallSite, object, object>> getLastWriteSite;
            public static CallSite<Func<CallSite, object, string>> toPathStringSite;
            public static CallSite<Func<CallSite, object, object>> getPathSite;
            public static CallSite<Func<CallSite, object, string>> toNameSite;
            public static CallSite<Func<CallSite, object, object>> getEntryNameSite;
            public static CallSite<Func<CallSite, object, long>> toLengthSite;
            public static CallSite<Func<CallSite, object, object>> getLengthPropertySite;
        }
    }
}
