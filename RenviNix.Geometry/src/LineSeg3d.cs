using System;
using System.ComponentModel;

namespace RenviNix.Geometry
{
    /// <summary>
    /// A 3D line segment from Start to End; Direction() is End - Start, so parameter 0 is the
    /// start and 1 is the end.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LineSeg3d : LinearEntity3d
    {
        private Point3d _Start;
        private Point3d _End;

        public LineSeg3d(Point3d start, Point3d end)
        {
            Set(start, end);
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", _Start.ToString(), _End.ToString());
        }

        public Point3d Start
        { get { return _Start; } set { _Start = value; } }

        public Point3d End
        { get { return _End; } set { _End = value; } }

        public void Set(Point3d start, Point3d end)
        {
            _Start = start;
            _End = end;
        }

        /// <summary>
        /// True when both ends match within tolerance, in either order, so an edge shared by two
        /// polygons that run it in opposite directions counts as equal.
        /// </summary>
        public bool IsEqual(LineSeg3d segment)
        {
            if (segment == null) return false;

            return (_Start == segment._Start && _End == segment._End)
                || (_Start == segment._End && _End == segment._Start);
        }

        public override Vector3d Direction()
        {
            return _End - _Start;
        }

        public override Point3d PointOnLine()
        {
            return _Start;
        }

        public override bool IsSegment()
        {
            return true;
        }

        public override void TranslateBy(Vector3d vector)
        {
            _Start += vector;
            _End += vector;
        }

        public override void TransformBy(TransformationMatrix transform)
        {
            if (transform == null) throw new ArgumentNullException("transform");

            _Start.TransformBy(transform);
            _End.TransformBy(transform);
        }
    }
}
