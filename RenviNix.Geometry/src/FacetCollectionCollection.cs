/*
 * Extends List<FacetCollection> with a copy helper that rebuilds each inner collection through
 * FacetCollection.CreateCopy.
 */
using System.Collections.Generic;

namespace RenviNix.Geometry
{
    public class FacetCollectionCollection : List<FacetCollection>
    {
        #region "Constructors"

        public FacetCollectionCollection()
        {
        }

        public FacetCollectionCollection(IEnumerable<FacetCollection> enumerable) : base(enumerable)
        {
        }

        public FacetCollectionCollection(int capacity) : base(capacity)
        {
        }

        #endregion

        /// <summary>
        /// A null source gives an empty result. Capacity is kept, and a null element becomes an
        /// empty FacetCollection because CreateCopy returns one for null.
        /// </summary>
        public static FacetCollectionCollection CreateCopy(FacetCollectionCollection copyFacetCollectionCollection)
        {
            if (copyFacetCollectionCollection == null) return new FacetCollectionCollection();
            FacetCollectionCollection fc = new FacetCollectionCollection(copyFacetCollectionCollection.Capacity);
            foreach (FacetCollection f in copyFacetCollectionCollection) fc.Add(FacetCollection.CreateCopy(f));
            return fc;
        }
    }
}
