/*
 * Holds an ordered list of 3D points, which several members read as the vertices of a closed
 * polygon, and adds geometric queries and clean-up on that list. Extent, TransformBy and
 * TranslateBy mirror the segment collection's versions for single points. Segments turns the
 * vertices into edges and closes the ring when the ends are apart. Normal, PlaneTransform and
 * AreCoPlanar describe the polygon's plane, and PlaneTransform builds on Normal. The two Remove
 * methods rewrite the list in place and, in debug builds, assert that the Extent box is unchanged.
 */
using System;
using System.Collections.Generic;

namespace RenviNix.Geometry
{
    public class Point3dCollection : List<Point3d>
    {
        #region constructors

        public Point3dCollection()
        {
        }

        public Point3dCollection(IEnumerable<Point3d> enumerable)
            : base(enumerable)
        {
        }

        public Point3dCollection(int capacity)
            : base(capacity)
        {
        }

        #endregion

        #region with

        /// <summary>
        /// Copies each point with the Point3d copy constructor into a new list of matching
        /// capacity; a null source gives an empty collection.
        /// </summary>
        public static Point3dCollection CreateCopy(Point3dCollection copyPoint3dCollection)
        {
            if (copyPoint3dCollection == null)
            {
                return new Point3dCollection();
            }

            Point3dCollection point3dCollection = new Point3dCollection(copyPoint3dCollection.Count);

            foreach (Point3d point in copyPoint3dCollection)
            {
                point3dCollection.Add(new Point3d(point));
            }

            return point3dCollection;
        }

        /// <summary>
        /// Adds points to this collection.
        /// </summary>
        /// <param name="points">Points to add.</param>
        public void AddPoints(params Point3d[] points)
        {
            foreach (Point3d point in points)
            {
                Add(point);
            }
        }

        /// <summary>
        /// Returns the smallest orthogonal box that bounds all points in the collection.
        /// </summary>
        public LineSeg3d Extent()
        {
            // Returns null for an empty collection. The first point seeds a zero-size box and
            // later points only widen it: (1,2,3), (0,5,3), (4,1,-2) give (0,1,-2) to (4,5,3).
            LineSeg3d lineSeg3d = null;

            foreach (Point3d point in this)
            {
                if (lineSeg3d == null)
                {
                    lineSeg3d = new LineSeg3d(point, point);
                    continue;
                }

                Point3d lowerLeft = lineSeg3d.Start;
                Point3d upperRight = lineSeg3d.End;

                if (point.X < lowerLeft.X)
                {
                    lowerLeft.X = point.X;
                }
                if (point.Y < lowerLeft.Y)
                {
                    lowerLeft.Y = point.Y;
                }
                if (point.Z < lowerLeft.Z)
                {
                    lowerLeft.Z = point.Z;
                }
                if (point.X > upperRight.X)
                {
                    upperRight.X = point.X;
                }
                if (point.Y > upperRight.Y)
                {
                    upperRight.Y = point.Y;
                }
                if (point.Z > upperRight.Z)
                {
                    upperRight.Z = point.Z;
                }
                lineSeg3d.Set(lowerLeft, upperRight);
            }
            return lineSeg3d;
        }

        /// <summary>
        /// Transforms every point in place, storing each result back at its index; a null matrix
        /// throws before any point changes.
        /// </summary>
        public void TransformBy(TransformationMatrix transform)
        {
            if (transform == null)
            {
                throw new ArgumentNullException("transform");
            }

            for (int i = 0; i < Count; i++)
            {
                Point3d point = this[i];
                point.TransformBy(transform);
                this[i] = point;
            }
        }

        public void TranslateBy(Vector3d translate)
        {
            for (int i = 0; i < Count; i++)
            {
                Point3d point = this[i];
                point += translate;
                this[i] = point;
            }
        }

        /// <summary>
        /// Links each point to the next, then adds a closing edge from the last point back to the
        /// first only when they are more than one millimetre apart, in units converted by
        /// Tolerance. A ring already closed by a repeated point therefore gets no zero-length edge:
        /// four square corners give four edges, and the same corners with the first repeated also
        /// give four. A single point gives no edges; an empty list has no this[0], so the indexer
        /// throws.
        /// </summary>
        public LineSeg3dCollection Segments
        {
            get
            {
                LineSeg3dCollection segments = new LineSeg3dCollection();

                for (int iPoint = 0; iPoint < Count - 1; iPoint++)
                {
                    segments.Add(new LineSeg3d(this[iPoint], this[iPoint + 1]));
                }

                if (this[0].DistanceTo(this[Count - 1]) > Tolerance.ConvertFromMilliMetres(1.0))
                {
                    segments.Add(new LineSeg3d(this[Count - 1], this[0]));
                }

                return segments;
            }
        }

        /// <summary>
        /// Compares every edge from Segments with every edge of other using IsEqual, and returns
        /// true if any pair matches.
        /// </summary>
        public bool HasSharedSegment(Point3dCollection other)
        {
            bool hasSharedSegment = false;

            foreach (LineSeg3d lineSeg1 in Segments)
            {
                foreach (LineSeg3d lineSeg2 in other.Segments)
                {
                    if (lineSeg1.IsEqual(lineSeg2))
                    {
                        hasSharedSegment = true;
                        break;
                    }
                }
            }
            return hasSharedSegment;
        }

        /// <summary>
        /// Computes the polygon normal by Newell's method: every edge adds terms built from the
        /// other two axes, and the sum is normalized. For the square (0,0,0), (1,0,0), (1,1,0),
        /// (0,1,0), only the edge from (1,1,0) to (0,1,0) contributes, giving (0,0,2) and the
        /// normal (0,0,1); reversing the point order flips the sign.
        /// </summary>
        public Vector3d Normal
        {
            get
            {
                // Get the polygons normal vector.
                Vector3d normal = new Vector3d();

                for (int iPoint = 0; iPoint < Count; iPoint++)
                {
                    Point3d current = this[iPoint];
                    // The modulo wraps the last point to the first, so the closing edge is counted
                    // even when the list does not repeat its first point.
                    Point3d next = this[(iPoint + 1) % Count];
                    normal.X += (current.Y - next.Y) * (current.Z + next.Z);
                    normal.Y += (current.Z - next.Z) * (current.X + next.X);
                    normal.Z += (current.X - next.X) * (current.Y + next.Y);
                }

                return normal.Normal();
            }
        }

        /// <summary>
        /// Returns null for fewer than three points. Otherwise the frame's origin is the first
        /// point, its X axis runs along the first edge and its Z axis is Normal. X and Z are
        /// perpendicular only when that first edge lies in the polygon's plane.
        /// </summary>
        public TransformationMatrix PlaneTransform
        {
            get
            {
                if (Count < 3)
                {
                    return null;
                }
                else
                {
                    Point3d origin = this[0];
                    Vector3d localXAxis = (this[1] - this[0]).Normal();
                    Vector3d localZAxis = Normal;
                    // Z cross X gives the local Y axis.
                    Vector3d localYAxis = localZAxis.CrossProduct(localXAxis);
                    return new TransformationMatrix(origin, localXAxis, localYAxis, localZAxis);
                }
            }
        }

        /// <summary>
        /// Keeps one point from each run of equal consecutive points. For each kept point, the
        /// inner loop steps j forward and advances i past every following point equal to it,
        /// stopping at the first different one. A, A, B, C keeps A (skipping index 1), then B, then
        /// C; A, A collapses to A.
        /// </summary>
        public void RemoveAdjacentDuplicatePoints()
        {
            // The box is taken before the rewrite so that the debug assertion at the end can check
            // that dropping repeated points left it unchanged.
            LineSeg3d extent = Extent();
            Point3dCollection remainingPoints = new Point3dCollection();
            for (int i = 0; i < Count; i++)
            {
                Point3d thisPoint = this[i];

                int j = i + 1;
                for (; j <= Count; j++)
                {
                    int index = j % Count;
                    Point3d thatPoint = this[index];
                    if (thisPoint == thatPoint)
                    {
                        i++;
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                remainingPoints.Add(thisPoint);
            }
            // The list is cleared and refilled only after the scan, so the scan always reads the
            // original indices.
            Clear();
            AddRange(remainingPoints);

            LineSeg3d newExtent = Extent();
            System.Diagnostics.Debug.Assert(newExtent.IsEqual(extent));
        }

        /// <summary>
        /// Drops every vertex where the path turns by less than a tenth of a degree, judging each
        /// point against its original neighbours with wrap-around, so a run of several collinear
        /// points goes in one pass. Lists with fewer than three points are left unchanged.
        /// </summary>
        public void RemoveAdjacentColinearPoints()
        {
            LineSeg3d extent = Extent();
            Point3dCollection remainingPoints = new Point3dCollection();
            if (Count < 3)
            {
                return;
            }

            for (int i = 0; i < Count; i++)
            {
                int iPrev = i - 1;
                if (iPrev < 0)
                {
                    iPrev = Count - 1;
                }
                int thisIndex = i;
                int iNext = i + 1;
                if (iNext == Count)
                {
                    iNext = 0;
                }

                Point3d previous = this[iPrev];
                Point3d thisPoint = this[thisIndex];
                Point3d next = this[iNext];

                Vector3d v1 = thisPoint - previous;
                Vector3d v2 = next - thisPoint;

                // A point equal to a neighbour is kept without testing, because a zero-length edge
                // has no direction to normalize.
                if (previous == thisPoint || thisPoint == next)
                {
                    remainingPoints.Add(thisPoint); // Case of adjacent and duplicate points.
                    continue;
                }

                v1.Normalize();
                v2.Normalize();

                // The dot product of the two unit edge directions is the cosine of the turn, and a
                // point is kept only when it is below cos(0.1°), about 0.9999985. For (0,0,0),
                // (1,0,0), (2,0,0), (2,1,0), the point (1,0,0) has cosine 1 and is dropped, while
                // (2,0,0) has cosine 0 and is kept. A full reversal, cosine -1, is also kept.
                double cosAngle = v1.DotProduct(v2);
                if (cosAngle < Math.Cos(RenviNix.Geometry.Trigonometry.Angle.DegreesToRadians(0.1)))// Make a tenth of a degree threshhold.
                {
                    remainingPoints.Add(thisPoint);
                }
            }
            Clear();
            AddRange(remainingPoints);

            LineSeg3d newExtent = Extent();
            System.Diagnostics.Debug.Assert(newExtent.IsEqual(extent));
        }

        /// <summary>
        /// Builds a reference plane through the first point from the first two later offsets that
        /// are non-zero and not parallel, then checks that every remaining point's offset gives a
        /// cross product parallel to that plane's normal. Fewer than four points, all points equal,
        /// or all points on one line count as coplanar. So does a list in which no point follows
        /// the three that define the plane.
        /// </summary>
        public bool AreCoPlanar()
        {
            if (Count < 4)
            {
                return true;
            }

            Vector3d firstVector = this[1] - this[0];
            int i = 2;
            while (firstVector.IsZeroLength() && i < Count)
            {
                firstVector = this[i] - this[0];
                i++;
            }
            if (i == Count)
            {
                return true; // C'mon these are all the same point.
            }

            Vector3d secondVector = this[i] - this[0];
            i++;
            while (secondVector.IsZeroLength() && i < Count)
            {
                secondVector = this[i] - this[0];
                i++;
            }
            if (i == Count)
            {
                return true; // ditto
            }

            // Create a plane transform for the plane containing the potential poly.
            firstVector.Normalize();
            secondVector.Normalize();

            // The cross product is the normal to the plane.
            Vector3d planeNormal = firstVector.CrossProduct(secondVector);

            // Make sure it is non zero.
            while (planeNormal.IsZeroLength() && i < Count)
            {
                secondVector = this[i] - this[0];
                i++;
                while (secondVector.IsZeroLength() && i < Count)
                {
                    secondVector = this[i] - this[0];
                    i++;
                }
                secondVector.Normalize();
                planeNormal = firstVector.CrossProduct(secondVector);
            }
            if (i == Count)
            {
                return true; // bad.
            }

            // The third through nth point must be  coplanar to be a polygon.
            bool isCoPlanar = true;
            // Each remaining point is tested in turn, and the first one whose normal direction
            // differs ends the scan with false.
            while (i < Count)
            {
                // Find the vector to that point from the origin.
                secondVector = this[i] - this[0];
                i++;

                // If it is zero or parallel to our normal ignore it.
                if (secondVector.IsZeroLength())
                {
                    continue;
                }
                Vector3d thatNormal = firstVector.CrossProduct(secondVector);
                // A point on the line through the first point along firstVector gives a zero cross
                // product and lies in every plane containing that line, so it cannot break
                // coplanarity and is skipped.
                if (thatNormal.IsZeroLength())
                {
                    continue;
                }
                thatNormal.Normalize();
                if (!thatNormal.IsParallelTo(planeNormal))
                {
                    isCoPlanar = false;
                    break;
                }
            }

            return isCoPlanar;
        }
        #endregion
    }
}
