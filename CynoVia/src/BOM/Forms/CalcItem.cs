namespace CynoVia.BOM.Forms
{
    /// <summary>
    /// One step of a calc report's chain from a collected object down to a component: the
    /// sub-package or sub-component link, its calc rule and quantity, and the package it sits in.
    /// </summary>
    public class CalcItem
    {
        /// <summary>
        /// "SubPackage" or "SubComponent".
        /// </summary>
        public string TypeCalc { get; set; }

        public string CalcRule { get; set; }

        public string Description { get; set; }

        public string Quantity { get; set; }

        /// <summary>
        /// SubPackageID of a sub-package step, PackageID of a sub-component step.
        /// </summary>
        public int ParentRowId { get; set; }

        public string ParentDescription { get; set; }

        /// <summary>
        /// Drawing handles of the collected object (sub-component steps only).
        /// </summary>
        public string Handle { get; set; }

        public string AnchorHandle { get; set; }
    }
}
