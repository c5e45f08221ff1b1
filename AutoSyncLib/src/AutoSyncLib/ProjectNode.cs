/*
 * Abstract base for project tree nodes, each carrying a link to its parent node, a file record, an
 * integer RepDocRID, a name and a full path.
 */
using System.Runtime.Serialization;
using AutoSyncLib.FileManagerServiceReference;

[assembly: System.Reflection.AssemblyVersionAttribute("4.5.1682.0")]

namespace AutoSyncLib
{
    [DataContract]
    public abstract class ProjectNode
    {
        /// <summary>
        /// Upward link only; the class keeps no child list.
        /// </summary>
        public ProjectNode parentNode;

        public FileDTO fileDTO;
        public int RepDocRID;

        public string Name
        {
            get;
            set;
        }
        public string FullPath
        {
            get;
            set;
        }
    }
}
