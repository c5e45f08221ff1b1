/*
 * Keeps an ordered list of Facet objects plus a collection type and exposes them as a non-generic
 * ICollection. The list itself is public through Facets, so Add, Remove, the indexer and
 * enumeration all work on that same List. TransformBy and TranslateBy change each facet's vertices
 * in place, while CreateCopy builds new Facet objects through the copy constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RenviNix.Geometry
{
    [Guid("921D0230-D368-433a-BDEC-BE3346E5E6B4")]
    public class FacetCollection : ICollection
    {
        private List<Facet> _Facets = new List<Facet>();
        private FacetCollectionType _Type;

        public FacetCollection()
        {
        }

        /// <summary>
        /// Accepts only a FacetCollection and throws ArgumentException for anything else; the
        /// facets are added by reference rather than rebuilt, and the type is carried over.
        /// </summary>
        public FacetCollection(ICollection collection)
        {
            if (collection == null) throw new ArgumentNullException(nameof(collection));
            FacetCollection fc = collection as FacetCollection;
            if (fc == null) throw new ArgumentException(nameof(collection));
            foreach (Facet f in fc) Facets.Add(f);
            Type = fc.Type;
        }

        public FacetCollection(int capacity)
        {
            Facets = new List<Facet>(capacity);
        }

        public List<Facet> Facets
        {
            get { return _Facets; }
            set { _Facets = value; }
        }

        public FacetCollectionType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public void Add(params Facet[] values)
        {
            foreach (Facet facet in values)
                Facets.Add(facet);
        }

        public void AddRange(FacetCollection values)
        {
            Facets.AddRange(values.Facets);
        }

        /// <summary>
        /// List.Remove returns false once no match remains, so this loop removes every occurrence
        /// of each facet, not just the first.
        /// </summary>
        public void Remove(params Facet[] facets)
        {
            foreach (Facet facet in facets)
            {
                while (Facets.Remove(facet)) continue;
            }
        }

        public static FacetCollection CreateCopy(FacetCollection copyFacetCollection)
        {
            // A null source gives an empty collection; otherwise the capacity and type are kept
            // and each facet is rebuilt with the Facet copy constructor.
            if (copyFacetCollection == null) return new FacetCollection();
            FacetCollection fc = new FacetCollection(copyFacetCollection.Capacity);
            fc._Type = copyFacetCollection._Type;
            foreach (Facet f in copyFacetCollection) fc.Add(new Facet(f));
            return fc;
        }

        public void TransformBy(TransformationMatrix transform)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            // Changes the vertex collections of the existing facets rather than creating new
            // facets.
            for (int i = 0; i < Count; i++) Facets[i].Vertices.TransformBy(transform);
        }

        public void TranslateBy(Vector3d translate)
        {
            for (int i = 0; i < Count; i++) Facets[i].Vertices.TranslateBy(translate);
        }

        #region "Properties"

        public Facet this[int index]
        {
            get { return Facets[index]; }
        }

        public int Count => Facets.Count;

        public int Capacity => Facets.Capacity;

        #endregion

        #region "ICollection Members"

        public bool IsSynchronized => true;

        public object SyncRoot => null;

        void ICollection.CopyTo(Array array, int index)
        {
            // A null target array is ignored instead of raising an exception.
            if (array == null) return;
            ((ICollection)Facets).CopyTo(array, index);
        }

        public void CopyTo(Facet[] array, int index)
        {
            Facets.CopyTo(array, index);
        }

        #endregion

        #region "IEnumerable Members"

        public IEnumerator GetEnumerator()
        {
            // Reads Count on each step, so enumeration follows the list's current length.
            for (int i = 0; i < _Facets.Count; i++) yield return _Facets[i];
        }

        #endregion
    }
}
