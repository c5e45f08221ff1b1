/*
 * Holds a folder's child nodes and gathers the file nodes beneath it into a collection the caller
 * supplies, recursing into subfolders on request.
 */
using System;
using System.Collections.Generic;

namespace AutoSyncLib
{
    public class ProjectFolderNode : ProjectNode
    {
        /// <summary>
        /// Appends to childNodes without clearing it. A file is skipped when GetPathPart's value
        /// for its name is in excludedExtensions, or when showUnchanged is false and its Status is
        /// Unchanged. Any non-file child is cast to ProjectFolderNode.
        /// </summary>
        public void AddAllFileChildNodesToList(ICollection<ProjectFileNode> childNodes, bool showUnchanged, bool includeSubdirectories, List<string> excludedExtensions)
        {
            foreach (ProjectNode childNode in ChildNodes)
            {
                if (childNode is ProjectFileNode)
                {
                    if (!excludedExtensions.Contains(AutoSyncConfiguration.GetPathPart(childNode.Name, 874, 892)) && (showUnchanged || ((ProjectFileNode) childNode).Status != ProjectStructure.ProjectNodeStatus.Unchanged))
                        childNodes.Add(childNode as ProjectFileNode);
                }
                else if (includeSubdirectories)
                 ((ProjectFolderNode)childNode).AddAllFileChildNodesToList(childNodes, showUnchanged, includeSubdirectories, excludedExtensions);
            }
            
        }

        public List<ProjectNode> ChildNodes = new List<ProjectNode>();
    }
}
