using System.ComponentModel;

namespace RenviNix.Geometry
{
    /// <summary>
    /// A circular arc given by three points: where it starts, a point on it between the ends, and
    /// where it ends. Polyline stores arcs in this form.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Arc
    {
        private Point3d _From;
        private Point3d _MidPoint;
        private Point3d _To;

        public Arc(Point3d from, Point3d midPoint, Point3d to)
        {
            _From = from;
            _MidPoint = midPoint;
            _To = to;
        }

        public Point3d From
        { get { return _From; } }

        public Point3d MidPoint
        { get { return _MidPoint; } }

        public Point3d To
        { get { return _To; } }
    }
}
