/*
 * Holds one entry of int RIDs, folder and file name strings, decimal placement, size and K values,
 * and font settings. All are auto-properties with no logic.
 */
using System;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class OptCfgImgs
    {
         /// <summary>
         /// The parameterless constructor sets nothing, so every int and decimal starts at 0 and
         /// every string at null.
         /// </summary>
         public OptCfgImgs()
        {
        }

        public int ObjectRID { get; set; }
        public int ModelFlrRID { get; set; }
        public int FileStorageRID { get; set; }
        public string Folder { get; set; }
        public string FileName { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Positions and sizes are decimal, so a base-ten value such as 0.1 is held exactly rather
        /// than approximated as a double would be.
        /// </summary>
        public decimal LOCX { get; set; }
        public decimal LOCY { get; set; }
        public decimal X { get; set; }
        public decimal Y { get; set; }
        public decimal Width { get; set; }
        public decimal Height { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Condition { get; set; }
        public string Font { get; set; }
        public string FontStyle { get; set; }
        public decimal KX { get; set; }
        public decimal KY { get; set; }
    }
}
