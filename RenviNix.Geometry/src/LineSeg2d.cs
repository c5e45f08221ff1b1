using System;

namespace RenviNix.Geometry
{
    /// <summary>Represents a line segment in two dimensions, from Start to End.</summary>
    /// <remarks>Direction() is End - Start, so parameter 0 is the start and 1 is the end.</remarks>
    [global::System.ComponentModel.TypeConverterAttribute(typeof(global::System.ComponentModel.ExpandableObjectConverter))]
    public class LineSeg2d : LinearEntity2d
    {
        #region Private Data Fields
        private Point2d _Start;
        private Point2d _End;
        #endregion

        #region Constructors

        public LineSeg2d(Point2d start, Point2d end)
        {
            _Start = start;
            _End = end;
        }
        /// <summary>Initializes a new instance from the specified 3d segment. The z ordinates are 
        /// ignored.</summary>
        public LineSeg2d(LineSeg3d segment)
        {
            if (segment == null)
                throw new ArgumentNullException("segment");

            _Start = (Point2d)segment.Start;
            _End = (Point2d)segment.End;
        }

        #endregion

        #region Cast Operations

        /// <summary>The z ordinates of the new segment are 0.</summary>
        public static explicit operator LineSeg3d(LineSeg2d segment)
        {
            if (segment == null)
                throw new ArgumentNullException("segment");

            return new LineSeg3d((Point3d)segment.Start, (Point3d)segment.End);
        }
        #endregion

        #region Properties
        public Point2d Start
        {
            get { return _Start; }
        }
        public Point2d End
        {
            get { return _End; }
        }
        /// <summary>The distance from Start to End.</summary>
        public double Length
        {
            get { return _Start.DistanceTo(_End); }
        }
        #endregion

        #region LinearEntity2d Overrides
        public override Vector2d Direction()
        {
            return _End - _Start;
        }
        public override Point2d PointOnLine()
        {
            return _Start;
        }
        public override void TranslateBy(Vector2d vector)
        {
            _Start += vector;
            _End += vector;
        }
        public override bool IsSegment()
        {
            return true;
        }
        #endregion
    }
}
