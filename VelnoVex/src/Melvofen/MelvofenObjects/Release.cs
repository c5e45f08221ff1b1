/*
 * Holds a release's name, full identifier and integer version, all settable and unchecked.
 */
using System;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class Release
    {
        private string _name;
        private string _releaseFullID;
        private int _version;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The property is cased Id while its field is ID, so name-based mappers see the name
        /// ReleaseFullId.
        /// </summary>
        public string ReleaseFullId
        {
            get { return _releaseFullID; }
            set { _releaseFullID = value; }
        }

        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }
    }
}
