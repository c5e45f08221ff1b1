/*
 * Describes one drawing record in which Type, RefObjType, BgImageFolder, LimitXmin, LimitYmin and
 * Scale are fixed by get-only properties. Identity, naming, the maximum limits, the background
 * file name and LastUsedEntityId are set by callers. As a result, every instance has minimum X and
 * Y limits of 0 and a scale of 1.
 */
using System;
using VelnoVex;
using RenlaDex;
using SelraLin;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents a Dwg in a mobile device Melvofen database
    /// </summary>
    public class DDBDwgs
    {
        //Type
        private const string _type = "Redlining";

        //RefObjType
        private const string _refType = "ModelFlr";

        //BgImageFolder
        private const string _folder = "Backgrounds";

        public int DDBDwgRID { get; set; }

        public string Type
        {
            get { return _type; }
        }

        public string RefObjType
        {
            get { return _refType; }
        }

        public int RefObjRID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string BgImageFolder
        {
            get { return _folder; }
        }

        /// <summary>
        /// LastUsedEntityId starts at 0, and nothing here increments it.
        /// </summary>
        public int LastUsedEntityId { get; set; }

        public double LimitXmin
        {
            get { return 0; }
        }

        public double LimitXmax { get; set; }

        public double LimitYmin
        {
            get { return 0; }
        }

        public double LimitYmax { get; set; }

        public double Scale
        {
            get { return 1; }
        }

        public string BgImageFileName { get; set; }
    } 
}
