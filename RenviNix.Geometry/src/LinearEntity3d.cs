using System;

namespace RenviNix.Geometry
{
    /// <summary>
    /// A 3D line or segment given by a base point and a direction vector; for a segment the
    /// direction runs from start to end.
    /// </summary>
    public abstract class LinearEntity3d
    {
        public abstract Vector3d Direction();
        public abstract Point3d PointOnLine();
        public abstract bool IsSegment();

        public abstract void TranslateBy(Vector3d vector);
        public abstract void TransformBy(TransformationMatrix transform);

        /// <summary>Returns a point on the line closest to the specified point.</summary>
        /// <param name="point">The specified point.</param>
        /// <returns>A point on the line closest to the specified point.</returns>
        public virtual Point3d ClosestPointTo(Point3d point)
        {
            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineVectorZeroLength);

            Vector3d u1 = point - this.PointOnLine();
            Vector3d u2 = this.Direction().Normal();
            double p = u1.DotProduct(u2);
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
        public virtual double DistanceTo(Point3d point)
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
        public virtual bool IsOn(Point3d point)
        {
            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineVectorZeroLength);

            bool isOnLine = Tolerance.IsNearZero(this.DistanceTo(point));
            return isOnLine;
        }

        /// <summary>Returns true if the line 'isParallelTo' with the line.</summary>
        /// <param name="line">The specified line.</param>
        /// <returns>True if the line is 'isParallelTo' the line else false.</returns>
        /// <remarks>Both zero length lines are undefined for this operation. Use the 
        /// <see cref="Vector3d.IsParallelTo(Vector3d)"/> for determining if drection vectors are 
        /// near equal.</remarks>
        public virtual bool IsParallelTo(LinearEntity3d line)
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
        public virtual bool IsPerpendicularTo(LinearEntity3d line)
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
        public virtual bool IsColinearWith(LinearEntity3d line)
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
        public virtual Line3d InfiniteLine()
        {
            return new Line3d(this.PointOnLine(), this.Direction());
        }

        /// <summary>Returns the parameter of the specified point on the line.</summary>
        /// <param name="point">The specified point.</param>
        /// <returns>The parameter of the specified point.</returns>
        public double ParameterOf(Point3d point)
        {
            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);

            Vector3d u1 = point - this.PointOnLine();
            Vector3d u2 = this.Direction().Normal();
            double p = u1.DotProduct(u2);

            return p / this.Direction().Length;
        }

        /// <summary>Returns the distance from the line to the specified line.</summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public double DistanceTo(LinearEntity3d line)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
            if (line.Direction().IsZeroLength())
                throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");

            Point3d point;
            if (this.IntersectWith(line, out point))
                return 0.0;
            else
            {

                Line3d thisLine = this.InfiniteLine();
                Line3d xLineUxl = line.InfiniteLine();
                // Parallel entities are measured between their infinite lines, unless both are
                // segments, which are measured from each end to the other segment.
                if (thisLine.IsParallelTo(xLineUxl))
                {
                    if (this.IsSegment() && line.IsSegment())
                    {
                        double gap = line.DistanceTo(this.PointOnLine());
                        gap = Math.Min(gap, line.DistanceTo(this.PointOnLine() + this.Direction()));
                        gap = Math.Min(gap, this.DistanceTo(line.PointOnLine()));
                        gap = Math.Min(gap, this.DistanceTo(line.PointOnLine() + line.Direction()));
                        return gap;
                    }
                    return thisLine.DistanceTo(xLineUxl.PointOnLine());
                }

                Point3d P0 = thisLine.PointOnLine();
                Vector3d a = thisLine.Direction();
                Point3d Q0 = xLineUxl.PointOnLine();
                Vector3d b = xLineUxl.Direction();
                Vector3d w0 = P0 - Q0;
                double a_a = a.DotProduct(a);
                double a_b = a.DotProduct(b);
                double b_b = b.DotProduct(b);
                double a_w0 = a.DotProduct(w0);
                double b_w0 = b.DotProduct(w0);
                double determinant = a_a * b_b - a_b * a_b;
                // Closest-point parameters on the two infinite lines, in units of each direction;
                // the parallel case has already returned, so the determinant is not zero.
                double tc = (a_a * b_w0 - a_b * a_w0) / determinant;
                double sc = (a_b * b_w0 - b_b * a_w0) / determinant;

                LineSeg3d segment1 = null;
                LineSeg3d segment2 = null;

                bool thisSegment = this.IsSegment();
                if (thisSegment)
                    segment1 = (LineSeg3d)this;
                bool lineSegment = line.IsSegment();
                if (lineSegment)
                    segment2 = (LineSeg3d)line;
                // When the closest point falls off this segment, the nearer end of the segment is
                // measured against the other infinite line.
                if (thisSegment && !lineSegment)
                {
                    if (sc < 0)
                        return line.DistanceTo(segment1.Start);
                    else if (sc > 1)
                        return line.DistanceTo(segment1.End);
                }
                else if (!thisSegment && lineSegment)
                {
                    if (tc < 0)
                        return this.DistanceTo(segment2.Start);
                    else if (tc > 1)
                        return this.DistanceTo(segment2.End);
                }
                else if (thisSegment && lineSegment)
                {
                    /*   This is the case where the perpendicular intersection of the lines */
                    /*   lands within the two segments.                                     */
                    if (sc < 0 || sc > 1 || tc < 0 || tc > 1)
                    {
                        double ret = line.DistanceTo(segment1.Start);
                        ret = Math.Min(ret, line.DistanceTo(segment1.End));
                        ret = Math.Min(ret, this.DistanceTo(segment2.Start));
                        ret = Math.Min(ret, this.DistanceTo(segment2.End));
                        return ret;
                    }
                }

                Point3d P1 = P0 + sc * a;
                Point3d P2 = Q0 + tc * b;

                return P1.DistanceTo(P2);
            }
        }

        /// <summary>Calculates the intersection of the two lines and returns true if they intersect. 
        /// The output parameter 'point' specifies where.</summary>
        /// <param name="line">The specified line for intersection.</param>
        /// <param name="point">The output intersection point.</param>
        /// <returns>True if the lines intersect else false.</returns>
        /// <remarks>Zero length lines are undefined for this call. If the lines are parallel to 
        /// each other then no intersection occurs.</remarks>
        public virtual bool IntersectWith(LinearEntity3d line, out Point3d point)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
            if (line.Direction().IsZeroLength())
                throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");

            point = Point3d.Origin;
            // The cross of the directions is zero exactly when the lines are parallel.
            Vector3d xJAxis = this.Direction().CrossProduct(line.Direction());
            // If this cross is parallel to the cross of the directions, the lines are coplanar;
            // any other direction means skew lines, which get false.
            Vector3d kCrossJ1 = (line.PointOnLine() - this.PointOnLine()).CrossProduct(line.Direction());
            double t1;

            // Check if 'this' and 'line' and parallel.
            if (xJAxis.IsZeroLength())
            {
                return false;
            }
            // Check if the 'this' and 'line' are 'co-located'. The point of 
            // comparison is the distance between the line's PointOnLines.
            else if (kCrossJ1.IsZeroLength())
            {
                point = this.PointOnLine() + (kCrossJ1.DotProduct(xJAxis) / xJAxis.DotProduct(xJAxis)) * this.Direction();
                return this.IsOn(point) && line.IsOn(point);
            }
            else if (xJAxis.IsParallelTo(kCrossJ1))
            {
                // If the directions are the same then the length of 
                // the numerator will be added to the denominator to 
                // give a negative t1 value.
                t1 = kCrossJ1.Length / xJAxis.Length;
                xJAxis.Normalize();
                kCrossJ1.Normalize();
                if ((xJAxis + kCrossJ1).IsZeroLength())
                {
                    t1 = -t1;
                }

                point = this.PointOnLine() + t1 * this.Direction();

                // Limits segments to their own extent.
                if (this.IsOn(point) && line.IsOn(point))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>Creates a new instance of <see cref="Geometry.LineSeg3d"/> from the influence 
        /// of projecting lines onto a plane.</summary>
        /// <param name="line"></param>
        /// <param name="normalToProjectedPlane"></param>
        /// <returns></returns>
        /// <remarks>The projection occurs about 'this.PointOnLine()'.</remarks>
        public LineSeg3d ProjectedIntersectWith(LinearEntity3d line, Vector3d normalToProjectedPlane)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            if (line.Direction().IsZeroLength())
                throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");
            if (normalToProjectedPlane.IsZeroLength())
                throw new ArgumentException(Resource.UndefinedPlaneZeroLength, "normalToProjectedPlane");
            if (this.Direction().IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedLineVectorZeroLength);

            // The plane goes through this base point, so this entity projects onto itself only
            // when it already lies in the plane; the returned segment joins the points on the two
            // original entities that project to the same crossing.
            Plane projectionPlane = new Plane(this.PointOnLine(), normalToProjectedPlane);

            // Project 'this'.
            Line3d thisProjected = new Line3d(this.PointOnLine(), projectionPlane.ClosestPointTo(this.PointOnLine() + this.Direction()));
            // Project 'line'.
            Line3d lineProjected = new Line3d(projectionPlane.ClosestPointTo(line.PointOnLine()), projectionPlane.ClosestPointTo(line.PointOnLine() + line.Direction()));

            if (thisProjected.Direction().IsZeroLength())
                return null;
            else if (lineProjected.Direction().IsZeroLength())
                return null;
            else
            {
                Point3d ip;
                bool ret = thisProjected.IntersectWith(lineProjected, out ip);
                if (ret)
                {
                    // A line through the projected crossing along the plane normal meets both
                    // original entities at the ends of the returned segment.
                    Line3d extrusion = new Line3d(ip, normalToProjectedPlane);
                    Point3d thisProjectedIntersect;
                    Point3d lineProjectedInterect;
                    if (this.IntersectWith(extrusion, out thisProjectedIntersect) &&
                        line.IntersectWith(extrusion, out lineProjectedInterect))
                        return new LineSeg3d(thisProjectedIntersect, lineProjectedInterect);
                }
                return null;
            }
        }
    }
}
