/*
 * Holds one ModelFlr record as six auto-properties; ModelFlrRID and ModelRID start at 0, and the
 * strings start at null.
 */
using System;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class ModelFlr
    {

        public int ModelFlrRID { get; set; }

        public int ModelRID { get; set; }

        public string ModelFlrID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Type { get; set; }

    }
}
