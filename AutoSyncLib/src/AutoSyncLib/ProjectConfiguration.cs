/*
 * Holds a project's file nodes in a string-keyed dictionary, which data contract serialization
 * writes out with the configuration.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Melvofen.IO;
using System.ServiceModel;
using Amazon;

namespace AutoSyncLib
{
    [DataContract]
    public class ProjectConfiguration
    {
        [DataMember] //Dictionary that exists to keep track of ProjectFileNodes.
        public Dictionary<string, ProjectFileNode> Nodes = new Dictionary<string, ProjectFileNode>();

        /// <summary>
        /// A new instance starts with an empty Nodes dictionary from its field initializer.
        /// </summary>
        public ProjectConfiguration()
        {

        }
    }
}
