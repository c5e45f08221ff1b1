using System;

namespace Galnetra.Common.Datatypes
{
    /// <summary>
    /// One licensed product (asset) of an account: its name, licence count and demo expiration.
    /// </summary>
    public class ProductData
    {
        private string name;
        private int uses;
        private DateTime? demoExpiration;

        public ProductData(string name, int uses, DateTime? demoExpiration, string guid)
        {
            this.name = name;
            this.uses = uses;
            this.demoExpiration = demoExpiration;
        }

        public string Name
        {
            get { return name; }
        }

        public int Uses
        {
            get { return uses; }
        }

        /// <summary>
        /// True when the product carries a demo expiration date that has passed. A product with no
        /// date is not a demo and never expires.
        /// </summary>
        public bool DemoModeExpired
        {
            get { return demoExpiration.HasValue && demoExpiration.Value < DateTime.Now; }
        }
    }
}
