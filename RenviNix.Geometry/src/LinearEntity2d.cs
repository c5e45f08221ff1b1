using System;
using System.Diagnostics;
using RenviNix.Geometry;

namespace RenviNix.Geometry
{
    /// <summary>
    /// A 2D line or segment given by a base point and a direction vector; for a segment the
    /// direction runs from start to end, so parameter 0 is the start and 1 is the end.
    /// </summary>
    public abstract class LinearEntity2d
    {
        public abstract Vector2d Direction();
        public abstract Point2d PointOnLine();
        public abstract bool IsSegment();
        public abstract void TranslateBy(Vector2d vector);

        /// <summary>Returns a point on the line at the end of the Direction vector translated 
        /// from the base point.</summary>
        public Point2d PointOnLine(double parameterOfPoint)
        {
            // The parameter is in units of the direction vector, not of length: with direction
            // (2,0), parameter 0.5 moves 1 unit along the line.
            return this.PointOnLine() + parameterOfPoint * this.Direction();
        }

        /// <summary>Returns a point on the line closest to the specified point.</summary>
        /// <param name="point">The specified point.</param>
        /// <returns>A point on the line closest to the specified point.</returns>
        public virtual Point2d ClosestPointTo(Point2d point)
        {
            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineVectorZeroLength);

            Vector2d u1 = point - this.PointOnLine();
            Vector2d u2 = this.Direction().Normal();
            // p is the signed distance along the line from the base point, measured in length
            // units because u2 has unit length.
            double p = u1.DotProduct(u2);
            // A segment clamps p to [0, Length]; beyond either end the nearer end point is
            // returned.
            if (this.IsSegment() && p < 0.0)
                return this.PointOnLine();
            else if (this.IsSegment() && p > this.Direction().Length)
                return this.PointOnLine() + this.Direction();
            else
                return this.PointOnLine() + p * u2;
        }

        /// <summary>Returns the distance from the line to the specified point.</summary>
        /// <param name="point">The specified point.</param>
        /// <returns>The distance from the line to the specified point. The distance to a line 
        /// segment is a direct measurement (perpendicular) if the normal intercepts the line 
        /// segment else the distance to the end point of the segment is measured.</returns>
        public virtual double DistanceTo(Point2d point)
        {
            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineVectorZeroLength);

            return point.DistanceTo(this.ClosestPointTo(point));
        }

        /// <summary>Returns true if the line lies on the point.</summary>
        /// <param name="point">The specified point.</param>
        /// <returns>True if the line 'isOn' the point else false.</returns>
        /// <remarks>A tolerance is used when calculating the distance between the point and the 
        /// line. If the distance is less than the tolerance the point is deemed to be on the 
        /// line.</remarks>
        public virtual bool IsOn(Point2d point)
        {
            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineVectorZeroLength);

            return Tolerance.IsNearZero(this.DistanceTo(point));
        }

        /// <summary>Returns true if the line 'isParallelTo' with the line.</summary>
        /// <param name="line">The specified line.</param>
        /// <returns>True if the line is 'isParallelTo' the line else false.</returns>
        /// <remarks>Both zero length lines are undefined for this operation. Use the 
        /// <see cref="Vector2d.IsParallelTo(Vector2d)"/> for determining if drection vectors are 
        /// near equal.</remarks>
        public virtual bool IsParallelTo(LinearEntity2d line)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
            if (line.Direction().IsZeroLength())
                throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");

            return this.Direction().IsParallelTo(line.Direction());
        }

        /// <summary>Returns true if the line is 'isPerpendicularTo' the line.</summary>
        /// <param name="line">The specified line.</param>
        /// <returns>True if the line is 'isPerpendicularTo' the line else false.</returns>
        /// <remarks>Both zero length lines are undefined for this operation.</remarks>
        public virtual bool IsPerpendicularTo(LinearEntity2d line)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
            if (line.Direction().IsZeroLength())
                throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");

            return this.Direction().IsPerpendicularTo(line.Direction());
        }

        /// <summary>Returns true if the instance is 'colinear' with the specified line. This 
        /// means they lay on the same infinite line.</summary>
        /// <param name="line">The specified line.</param>
        /// <returns>True if the line is 'isColinearWith' the line else false.</returns>
        /// <remarks>Both zero length lines are undefined for this operation.</remarks>
        public virtual bool IsColinearWith(LinearEntity2d line)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
            if (line.Direction().IsZeroLength())
                throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");

            return this.InfiniteLine().IsOn(line.PointOnLine()) && this.Direction().IsParallelTo(line.Direction());
        }

        /// <summary>Returns the corresponding infinite line of the line segment.</summary>
        /// <returns></returns>
        public virtual Line2d InfiniteLine()
        {
            return new Line2d(this.PointOnLine(), this.Direction());
        }

        /// <summary>Returns the parameter of the specified point on the line.</summary>
        /// <param name="point">The specified point.</param>
        /// <returns>The parameter of the specified point.</returns>
        public double ParameterOf(Point2d point)
        {
            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);

            Vector2d u1 = point - this.PointOnLine();
            Vector2d u2 = this.Direction().Normal();
            double p = u1.DotProduct(u2);

            // The result is dimensionless: for base (0,0), direction (4,0) and point (2,5), p = 2
            // and the parameter is 0.5.
            return p / this.Direction().Length;
        }

        /// <summary>Returns the distance from the line to the specified line.</summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public double DistanceTo(LinearEntity2d line)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
            if (line.Direction().IsZeroLength())
                throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");

            Point2d point;
            // Crossing lines are at distance 0; for segments IntersectWith only succeeds when the
            // crossing lies on both.
            if (this.IntersectWith(line, out point))
                return 0.0;
            else
            {
                bool thisSegment = this.IsSegment();
                bool lineSegment = line.IsSegment();
                bool segmentsParallelToEachOther = false;
                Line2d thisLine = this.InfiniteLine();
                Line2d otherLine = line.InfiniteLine();
                // Parallel inputs with either one infinite have a constant gap, so any base point
                // on the other gives the answer.
                if (thisLine.IsParallelTo(otherLine))
                {
                    if (!thisSegment)
                    {
                        return thisLine.DistanceTo(otherLine.PointOnLine());
                    }
                    if (!lineSegment)
                    {
                        return otherLine.DistanceTo(thisLine.PointOnLine());
                    }
                    // Both segments are parallel here; the determinant below is zero, so sc and tc
                    // are not used on this path.
                    segmentsParallelToEachOther = true;
                }

                /* From MathWorld (http://mathworld.wolfram.com/Line-LineDistance.html)   */

                Point2d P0 = thisLine.PointOnLine();
                Vector2d a = thisLine.Direction();
                Point2d Q0 = otherLine.PointOnLine();
                Vector2d b = otherLine.Direction();
                Vector2d w0 = P0 - Q0;
                double a_a = a.DotProduct(a);
                double a_b = a.DotProduct(b);
                double b_b = b.DotProduct(b);
                double a_w0 = a.DotProduct(w0);
                double b_w0 = b.DotProduct(w0);
                // sc and tc are the parameters of the closest points on the two infinite lines, in
                // units of each direction; at this point the lines are not parallel, so the
                // determinant is not zero.
                double determinant = a_a * b_b - a_b * a_b;
                double sc = (a_b * b_w0 - b_b * a_w0) / determinant;
                double tc = (a_a * b_w0 - a_b * a_w0) / determinant;

                Point2d startSegment1 = new Point2d(0.0, 0.0);
                Point2d endSegment1 = new Point2d(0.0, 0.0);
                Point2d startSegment2 = new Point2d(0.0, 0.0);
                Point2d endSegment2 = new Point2d(0.0, 0.0);
                bool segment1 = false;
                bool segment2 = false;
                if (segmentsParallelToEachOther)
                {
                    LineSeg2d thisSegment1 = (LineSeg2d)this;
                    LineSeg2d otherSegment2 = (LineSeg2d)line;
                    startSegment1 = thisSegment1.Start;
                    endSegment1 = thisSegment1.End;
                    startSegment2 = otherSegment2.Start;
                    endSegment2 = otherSegment2.End;
                }
                else
                {
                    Debug.Assert(!double.IsNaN(tc));

                    /* Check for the cases where we may have segments                       */
                    if (thisSegment)
                    {
                        LineSeg2d seg = (LineSeg2d)this;
                        // A parameter at or outside 0..1 clamps the closest point to the nearer
                        // end of this segment.
                        if (sc <= 0)
                            startSegment1 = seg.Start;
                        else if (sc >= 1)
                            startSegment1 = seg.End;
                        else
                            segment1 = true;
                    }
                    else
                    {
                        segment1 = true;
                    }
                    if (lineSegment)
                    {
                        LineSeg2d seg = (LineSeg2d)line;
                        if (tc <= 0)
                            startSegment2 = seg.Start;
                        else if (tc >= 1)
                            startSegment2 = seg.End;
                        else
                            segment2 = true;
                    }
                    else
                    {
                        segment2 = true;
                    }
                }

                // segment1 means this closest point lies inside this entity, so the distance is
                // measured from the other entity's clamped end point to this entity.
                double result = 0.0;
                if (segment1)
                {
                    result = this.DistanceTo(startSegment2);
                }
                else if (segment2)
                {
                    /* This is the case where we hit the perpendicular intersection with the 
                       infinite line */
                    result = line.DistanceTo(startSegment1);
                }
                else
                {
                    if (segmentsParallelToEachOther)
                    {
                        // For parallel segments the nearest pair always includes an end point, so
                        // the minimum of the four end-to-entity distances is the gap.
                        result = Math.Min(Math.Min(line.DistanceTo(startSegment1), line.DistanceTo(endSegment1)),
                            Math.Min(this.DistanceTo(startSegment2), this.DistanceTo(endSegment2)));
                    }
                    else
                    {
                        result = Math.Min(this.DistanceTo(startSegment2), line.DistanceTo(startSegment1));
                    }
                }
                return result;
            }
        }

        /// <summary>Calculates the intersection of the two lines and returns true if they intersect. 
        /// The output parameter 'point' specifies where.</summary>
        /// <param name="line">The specified line for intersection.</param>
        /// <param name="point">The output intersection point.</param>
        /// <returns>True if the lines intersect else false.</returns>
        /// <remarks>Zero length lines are undefined for this call. If the lines are parallel to 
        /// each other then no intersection occurs.</remarks>
        public bool IntersectWith(LinearEntity2d line, out Point2d point)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
            if (line.Direction().IsZeroLength())
                throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");

            point = Point2d.Origin;
            // Parallel and collinear inputs both return false, even when they overlap.
            if (this.IsParallelTo(line))
            {
                return false;
            }
            else
            {
                // Solves base + t·direction = other base + s·other direction with 2D cross
                // products; t = distance / determinant.
                double determinant = this.Direction().CrossProduct(line.Direction());
                double distance = (line.PointOnLine() - this.PointOnLine()).CrossProduct(line.Direction());
                Debug.Assert((Math.Abs(determinant) >= 0.0001), 
                    "Intersect with parallel assumptions failed");
                // A near-zero numerator, relative to the other direction's length, means this base
                // point already lies on the other infinite line, so it is used directly.
                if (Math.Abs(distance) / line.Direction().Length < 0.0001)
                {
                    point = this.PointOnLine();
                }
                else
                {
                    double parameter = distance / determinant;
                    point = this.PointOnLine() + parameter * this.Direction();
                }
                // The infinite-line crossing is kept only when it lies within both entities, which
                // limits segments to their extent.
                if (this.IsOn(point) && line.IsOn(point))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
    /// <summary>Represents a line in two dimensions.
    /// </summary>
    /// <remarks>A line is a parametric entity. It is defined by a base point and a direction vector. 
    /// Every point on the line is calculated by offesting the base point by a multiple of the 
    /// direction vector. A line has infinite length.</remarks>
    [global::System.Runtime.InteropServices.GuidAttribute("F4BF83B9-A82C-4f4f-99BA-75B0106AE05F")]
    [global::System.ComponentModel.TypeConverterAttribute(typeof(global::System.ComponentModel.ExpandableObjectConverter))]
    public class Line2d : LinearEntity2d
    {
        #region Private Data Fields
        private Point2d _Point;
        private Vector2d _DirectionVector;
        #endregion

        #region Constructors

        /// <summary>Initialize a new line with a zero length direction vector and base 
        /// point.</summary>
        public Line2d()
        {
        }
        /// <summary> Creates a Line from a point and a vector specified by a Vector.</summary>
        /// <param name="point">The base point of the line.</param>
        /// <param name="vector">A vector is in the direction of the point of interest.</param>
        public Line2d(Point2d point, Vector2d vector)
        {
            this.Set(point, vector);
        }
        /// <summary>Initializes a new instance of the Line2d with the specified points.</summary>
        /// <param name="pointOne"></param>
        /// <param name="pointTwo"></param>
        /// <remarks>The line is built from pointOne defining the base point and pointTwo - 
        /// pointOne defines the length of the Direction vector.</remarks>
        public Line2d(Point2d pointOne, Point2d pointTwo)
        {
            this.Set(pointOne, pointTwo);
        }
        /// <summary>Initializes a new instance of the Line2d with the specified line.</summary>
        /// <param name="line"></param>
        public Line2d(Line2d line)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            this._Point = line._Point;
            this._DirectionVector = line._DirectionVector;
        }
        /// <summary>Initializes a new instance of the Line2d type from the specified line. 
        /// The z ordinates are ignored.</summary>
        /// <param name="line"></param>
        public Line2d(Line3d line)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            this._Point = (Point2d)line.Point;
            this._DirectionVector = (Vector2d)line.DirectionVector;
        }

        #endregion

        #region Cast Operations

        public static explicit operator Line3d(Line2d line)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            return new Line3d((Point3d)line.Point, (Vector3d)line.DirectionVector);
        }
        #endregion

        #region Methods
        /// <summary>Returns a new instance of <see cref="Geometry.Line3d"/> from 'this'.</summary>
        /// <returns>The new instance of <see cref="Geometry.Line3d"/>.</returns>
        public Line3d ToLine3d()
        {
            return (Line3d)this;
        }
        /// <summary>Sets the "Point" and "DirectionVector" instance data fields of 'this' instance, so 
        /// they equal the "Point" and "DirectionVector" instance data field of the '3d Line' argument, 
        /// 'line'. The z ordinates are ignored.</summary>
        /// <param name="line"></param>
        public void FromLine3d(Line3d line)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            this._Point = (Point2d)line.Point;
            this._DirectionVector = (Vector2d)line.DirectionVector;
        }
        /// <summary> Returns a string that contains the Point and the DirectionVector.</summary>
        /// <returns> A string that contains the Point and the DirectionVector:
        /// in the form{Point2d DirectionVector}</returns>
        public override string  ToString()
        {
 	        return string.Format("{0} {1}", this._Point.ToString(),this._DirectionVector.ToString());
        }
        /// <summary> Returns the insertion point of the Line</summary>
        /// <remarks> Use this property to get or set the base point(insertion point)
        /// of the line. </remarks>
        public Point2d Point
        {
            get { return _Point; }
            set { _Point = value; }
        }
 	    public Vector2d DirectionVector
        {
            set { _DirectionVector = value; }
            get { return _DirectionVector; }
        }
        /// <summary>Sets the Point and DirectionVector for the Line.</summary>
        /// <param name="pointOne">The first defining point.</param>
        /// <param name="pointTwo">The second defining point.</param>
        /// <remarks>This method is used to set a point and vector.The two defining 
        /// points are points one and point two. The new line is shortened or lengthened 
        /// to suit the new points.</remarks>
        public void Set(Point2d pointOne,Point2d pointTwo)
        {
            _Point = pointOne;
            _DirectionVector = pointTwo - pointOne;
        }
        /// <summary>Sets the Point and DirectionVector properties for a Line.</summary>
        /// <param name="point">A point.</param>
        /// <param name="vector">A vector.</param>
        /// <remarks>This method is used to set a point and vector for the Line. 
        /// 'point' becomes the Point property of the Line.
        /// 'vector' becomes the DirectionVector property of the Line.</remarks>
        public void Set(Point2d point, Vector2d vector)
        {
            _Point = point;
            _DirectionVector = vector;
        }
        /// <summary>Creates a line that is perpendicular to the specified line.</summary>
        /// <param name="point">The new instance is coincident to the point.</param>
        /// <returns>A perpendicular line.</returns>
        public Line2d CreatePerpendicularLine(Point2d point)
        {
            // Turning the direction 90 degrees anticlockwise, (x,y) to (-y,x), keeps the same
            // length.
            Vector2d v2 = new Vector2d(-this._DirectionVector.Y, this._DirectionVector.X);
            return new Line2d(point, v2);
        }

        #endregion

        #region LinearEntity2d Overrides
        public override Vector2d Direction()
        {
            return this._DirectionVector;
        }
        public override Point2d PointOnLine()
        {
            return this._Point;
        }

        /// <summary>
        /// Only the base point moves; the direction is unchanged.
        /// </summary>
        public override void TranslateBy(Vector2d vector)
        {
            this._Point += vector;
        }

        public override bool IsSegment()
        {
            return false;
        }
        #endregion

        public static readonly Line2d XAxis = new Line2d(Point2d.Origin, Vector2d.XAxis);
        public static readonly Line2d YAxis = new Line2d(Point2d.Origin, Vector2d.YAxis);

    }
}
