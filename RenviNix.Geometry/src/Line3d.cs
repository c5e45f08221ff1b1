/*
 * Represents an unbounded 3D line as a base point plus a direction vector, built from two points,
 * a point and vector, a segment, another line or a 2D line, and convertible back to 2D. Neither
 * member is normalised: the two-point form stores the raw difference, so the vector's length
 * carries the distance between the points. The base-class queries and transforms read and update
 * these two fields directly.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RenviNix.Geometry
{
    [Guid("45182079-20DF-490e-A69D-182ACB373678")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Line3d : LinearEntity3d
    {
        private Point3d _Point;
        private Vector3d _DirectionVector;

        #region Static Public Members

        /// <summary>
        /// These three instances are shared by every caller, and the class exposes setters and Set,
        /// so a change made through one of them is seen everywhere.
        /// </summary>
        public static readonly Line3d XAxis = new Line3d(Point3d.Origin, Vector3d.XAxis);
        public static readonly Line3d YAxis = new Line3d(Point3d.Origin, Vector3d.YAxis);
        public static readonly Line3d ZAxis = new Line3d(Point3d.Origin, Vector3d.ZAxis);

        #endregion

        /// <summary>
        /// Leaves both fields at their default values.
        /// </summary>
        public Line3d()
        {
        }

        public Line3d(Point3d point, Vector3d vector)
        {
            Set(point, vector);
        }

        public Line3d(Point3d pointOne, Point3d pointTwo)
        {
            Set(pointOne, pointTwo);
        }

        public Line3d(LineSeg3d segment3d)
        {
            if (segment3d == null)  throw new ArgumentNullException("segment3d");

            Set(segment3d.Start, segment3d.End);
        }

        public Line3d(Line3d line)
        {
            if (line == null)  throw new ArgumentNullException("line");

            _Point = line._Point;
            _DirectionVector = line._DirectionVector;
        }

        public Line3d(Line2d line)
        {
            if (line == null)  throw new ArgumentNullException("line");

            _Point = (Point3d)line.Point;
            _DirectionVector = (Vector3d)line.DirectionVector;
        }

        public static explicit operator Line2d(Line3d line)
        {
            if (line == null) throw new ArgumentNullException("line");

            return new Line2d((Point2d)line.Point, (Vector2d)line.DirectionVector);
        }

        public Line2d ToLine2d()
        {
            return (Line2d)this;
        }

        public void FromLine2d(Line2d line)
        {
            if (line == null) throw new ArgumentNullException("line");

            _Point = (Point3d)line.Point;
            _DirectionVector = (Vector3d)line.DirectionVector;
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", _Point.ToString(), _DirectionVector.ToString());
        }

        public Point3d Point
        { get { return _Point;} set { _Point = value; } }

        public Vector3d DirectionVector
        { get { return _DirectionVector; }  set { _DirectionVector = value; } }

        /// <summary>
        /// The direction is pointTwo minus pointOne, unscaled: from (1,0,0) to (4,0,0) gives point
        /// (1,0,0) and direction (3,0,0). Equal points give a zero vector.
        /// </summary>
        public void Set(Point3d pointOne, Point3d pointTwo)
        {
            _Point = pointOne;
            _DirectionVector = pointTwo - pointOne;
        }

        public void Set(Point3d point, Vector3d vector)
        {
            _Point = point;
            _DirectionVector = vector;
        }

        public void Set(LineSeg3d segment)
        {
            _Point = segment.Start;
            _DirectionVector = segment.Direction();
        }

        public override Vector3d Direction()
        {
            return _DirectionVector;
        }

        public override Point3d PointOnLine()
        {
            return _Point;
        }

        /// <summary>
        /// Only the base point moves, because a translation leaves the direction unchanged.
        /// </summary>
        public override void TranslateBy(Vector3d vector)
        {
            _Point += vector;
        }

        /// <summary>
        /// Both the point and the direction go through the transform, so rotations and scalings
        /// change the direction as well as the position.
        /// </summary>
        public override void TransformBy(TransformationMatrix transform)
        {
            if (transform == null) throw new ArgumentNullException("transform");

            _Point.TransformBy(transform);
            _DirectionVector.TransformBy(transform);
        }

        /// <summary>
        /// Returning false marks the line as unbounded, unlike a segment.
        /// </summary>
        public override bool IsSegment()
        {
            return false;
        }
    }
}
