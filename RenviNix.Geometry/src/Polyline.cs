/*
 * Builds a chain of line and arc sections that share end points, storing one flat list of points
 * and a table from each section's first point index to its type. A line section spans two points
 * and an arc spans three (start, mid point, end). After the first section, each new one reuses the
 * previous last point, so only its remaining points are appended. Sections must be added in order
 * through AddSection, and the Get methods rebuild Arc or LineSeg3d objects from the stored points
 * on each call.
 */
using System.Collections.Generic;

namespace RenviNix.Geometry
{
    public class Polyline
    {
        public enum SectionType { Unknown, Line, Arc };

        readonly Point3dCollection _points;
        readonly Dictionary<int, SectionType> _typesTable;

        public Polyline()
        {
            _points = new Point3dCollection();
            _typesTable = new Dictionary<int, SectionType>();
        }

        public Polyline(Polyline other)
        {
            _points = new Point3dCollection(other._points);
            _typesTable = new Dictionary<int, SectionType>(other._typesTable);
        }

        public Point3dCollection Points
        { get { return _points; } }

        /// <summary>
        /// Values and Keys of the same Dictionary enumerate in matching order, so this sequence
        /// pairs with SectionIndices.
        /// </summary>
        public IEnumerable<SectionType> SectionTypes
        {
           get{  return _typesTable.Values;  }
        } 

        public IEnumerable<int> SectionIndices
        {
           get{  return _typesTable.Keys;  }
        } 

        /// <summary>
        /// Counts sections, not points.
        /// </summary>
        public int Count
        { get { return _typesTable.Count; } }

        /// <summary>
        /// The key checked is three back from the end because an arc adds a start, a mid point and
        /// an end: points A,B,M,C with a line at 0 and an arc at 1 give key 4-3 = 1, an arc, so
        /// true.
        /// </summary>
        public bool EndsWithArc
        { get { if (_typesTable.Count == 0) return false; SectionType lastArcType; return _typesTable.TryGetValue(_points.Count - 3, out lastArcType) && lastArcType == SectionType.Arc; } }

        #region Add section members

        /// <summary>
        /// Returns false and stores nothing for any object that is neither an Arc nor a LineSeg3d,
        /// including null.
        /// </summary>
        public bool AddSection(object section)
        {
            var arc = section as Arc;
            if (arc != null)
            {
                AddArc (arc);
                return(true);
            }

            var line = section as LineSeg3d;
            if (line != null)
            {
                AddSegment(line);
                return(true);
            }

            return(false);
        }

        private void AddSegment(LineSeg3d line)
        {
            int index = _points.Count;

            if (index == 0)
            {
                _points.Add(line.Start);
                _points.Add(line.End);
            }
            else
            {
                // The start must match the last stored point under Point3d's inequality operator,
                // or the exception is thrown before anything is added.
                if (line.Start != _points[_points.Count - 1]) throw new System.InvalidOperationException("New segment start must be at last point.");

                // The key is the index of the shared point: with points A,B, a segment from B to C
                // gets key 1 and the points become A,B,C.
                --index;
                _points.Add(line.End);
            }

            _typesTable.Add(index, SectionType.Line);
        }

        private void AddArc(Arc arc)
        {
            int index = _points.Count;

            if (index == 0)
            {
                _points.Add(arc.From);
                _points.Add(arc.MidPoint);
                _points.Add(arc.To);
            }
            else
            {
                if (arc.From != _points[_points.Count - 1]) throw new System.InvalidOperationException("New arc start must be at last point.");

                --index;
                _points.Add(arc.MidPoint);
                _points.Add(arc.To);
            }

            _typesTable.Add(index, SectionType.Arc);
        }

        #endregion

        #region Get section members

        /// <summary>
        /// Only keys that start a section return a value; an index inside an arc, such as its mid
        /// point, returns null.
        /// </summary>
        public object GetSection(int index)
        {
            if (_typesTable.ContainsKey(index) )
            {
                if (_typesTable[index] == SectionType.Arc) return GetArc(index);
                else return GetSegment(index);
            }

            return null;
        }

        public Arc GetArc(int index)
        {
            if (_typesTable.ContainsKey(index) && _typesTable[index] == SectionType.Arc)
            {
                if (_points.Count > index + 2) return new Arc(_points[index], _points[index + 1],  _points[index + 2]);
            }

            return null;
        }

        public LineSeg3d GetSegment(int index)
        {
            if (_typesTable.ContainsKey(index) && _typesTable[index] == SectionType.Line)
            {
                if (_points.Count > index + 1) return new LineSeg3d(_points[index], _points[index + 1]);
            }

            return null;
        }

        public SectionType GetSectionType(int index)
        {
            if(_typesTable.ContainsKey(index) ) return _typesTable[index];

            return SectionType.Unknown;
        }

        #endregion
    }
}
