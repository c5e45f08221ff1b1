/*
 * Holds an ordered list of 3D line segments and offers bulk operations on them: building the list
 * from a 2D profile or a point sequence, copying, bounding-box computation, in-place
 * transformation and translation, flattening back into a point chain, and pairwise intersection
 * against another list. Both builders go through AddSegments, which appends in order. For an array
 * of two or more points without adjacent repeats, AsPointArray returns the same points the array
 * constructor started from. Extent reports its box as a LineSeg3d whose Start is the minimum
 * corner and End the maximum corner.
 */
using System;
using System.Collections.Generic;
using RenviNix.Geometry;

namespace RenviNix.Geometry
{
    public class LineSeg3dCollection : List<LineSeg3d>
    {
        #region constructors

        public LineSeg3dCollection()
        {
        }

        public LineSeg3dCollection(IEnumerable<LineSeg3d> enumerable)
            : base(enumerable)
        {
        }

        public LineSeg3dCollection(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Converts each segment of the 2D profile with the explicit LineSeg2d-to-LineSeg3d
        /// conversion; a null profile leaves the collection empty.
        /// </summary>
        public LineSeg3dCollection(PointList2d profile)
        {
            if (profile != null)
            {
                foreach (LineSeg2d segment in profile.Segments)
                {
                    AddSegments((LineSeg3d)segment);
                }
            }
        }

        /// <summary>
        /// Joins each point to the next and skips pairs of equal points, so no zero-length segment
        /// is added. For A, A, B the result is the single segment A-B. A null array, or one with
        /// fewer than two points, gives an empty collection.
        /// </summary>
        public LineSeg3dCollection(Point3d[] profile)
        {
            if (profile != null)
            {
                for (int iPoint = 0; iPoint < profile.Length - 1; iPoint++)
                {
                    if (profile[iPoint] != profile[iPoint + 1])
                    {
                        AddSegments(new LineSeg3d(profile[iPoint], profile[iPoint + 1]));
                    }
                }
            }
        }

        #endregion

        #region with

        /// <summary>
        /// Builds a new LineSeg3d from every entry's ends, so the copy holds its own segment
        /// objects. A null source yields an empty collection rather than null.
        /// </summary>
        public static LineSeg3dCollection CreateCopy(LineSeg3dCollection copyLineSeg3dCollection)
        {
            if (copyLineSeg3dCollection == null)
            {
                return new LineSeg3dCollection();
            }

            LineSeg3dCollection lineSeg3dCollection = new LineSeg3dCollection(copyLineSeg3dCollection.Count);

            foreach (LineSeg3d lineSeg3d in copyLineSeg3dCollection)
            {
                lineSeg3dCollection.Add(new LineSeg3d(lineSeg3d.Start, lineSeg3d.End));
            }

            return lineSeg3dCollection;
        }

        /// <summary>
        /// Adds segments to this collection.
        /// </summary>
        /// <param name="segments">Segments to add.</param>
        public void AddSegments(params LineSeg3d[] segments)
        {
            foreach (LineSeg3d segment in segments)
            {
                Add(segment);
            }
        }

        /// <summary>
        /// Returns the smallest orthogonal box that bounds all segments in the collection.
        /// </summary>
        public LineSeg3d Extent()
        {
            // Returns null for an empty collection. Each segment's per-axis minimum and maximum
            // are folded into the running box, so segments (0,5,0)-(2,1,0) and (-1,3,4)-(1,3,4)
            // give a box from (-1,1,0) to (2,5,4).
            LineSeg3d lineSeg3d = null;

            foreach (LineSeg3d segment in this)
            {
                if (lineSeg3d == null)
                {
                    // The first segment's Start seeds a zero-size box, which its own ends then
                    // widen like every other segment's.
                    lineSeg3d = new LineSeg3d(segment.Start, segment.Start);
                }

                Point3d lowerLeft = lineSeg3d.Start;
                Point3d upperRight = lineSeg3d.End;

                double xMin = Math.Min(segment.Start.X, segment.End.X);
                double yMin = Math.Min(segment.Start.Y, segment.End.Y);
                double zMin = Math.Min(segment.Start.Z, segment.End.Z);
                double xMax = Math.Max(segment.Start.X, segment.End.X);
                double yMax = Math.Max(segment.Start.Y, segment.End.Y);
                double zMax = Math.Max(segment.Start.Z, segment.End.Z);

                if (xMin < lowerLeft.X)
                {
                    lowerLeft.X = xMin;
                }
                if (yMin < lowerLeft.Y)
                {
                    lowerLeft.Y = yMin;
                }
                if (zMin < lowerLeft.Z)
                {
                    lowerLeft.Z = zMin;
                }
                if (xMax > upperRight.X)
                {
                    upperRight.X = xMax;
                }
                if (yMax > upperRight.Y)
                {
                    upperRight.Y = yMax;
                }
                if (zMax > upperRight.Z)
                {
                    upperRight.Z = zMax;
                }
                // The box is reset after every segment, so the next segment is compared against
                // the widened corners.
                lineSeg3d.Set(lowerLeft, upperRight);
            }
            return lineSeg3d;
        }

        /// <summary>
        /// Applies the matrix to every segment in place, reading each entry, transforming it and
        /// storing it back at the same index. A null matrix throws before any segment changes.
        /// </summary>
        public void TransformBy(TransformationMatrix transform)
        {
            if (transform == null)
            {
                throw new ArgumentNullException("transform");
            }

            for (int i = 0; i < Count; i++)
            {
                LineSeg3d seg = this[i];
                seg.TransformBy(transform);
                this[i] = seg;
            }
        }

        /// <summary>
        /// Shifts both ends of every segment by the same vector, so segment lengths and directions
        /// stay the same.
        /// </summary>
        public void TranslateBy(Vector3d translate)
        {
            for (int i = 0; i < Count; i++)
            {
                LineSeg3d seg = this[i];
                seg.Start += translate;
                seg.End += translate;
                this[i] = seg;
            }
        }

        /// <summary>
        /// Flattens the segments into one point chain in list order: each Start and End is appended
        /// unless it equals the point added just before it. Segments A-B, B-C give A, B, C;
        /// segments A-B and C-D that do not touch give A, B, C, D. An empty collection gives an
        /// empty array.
        /// </summary>
        public Point3d[] AsPointArray
        {
            get
            {
                Point3dCollection workPoints = new Point3dCollection();
                Point3d prev = new Point3d(0, 0, 0);
                // Becomes true once a point has been added; until then prev is not compared, so a
                // first point at the origin is still kept.
                bool first = false;

                for (int iSeg = 0; iSeg < Count; iSeg++)
                {
                    bool doAdd = true;
                    Point3d thisPoint = this[iSeg].Start;
                    if (first)
                        if (prev == thisPoint)
                            doAdd = false;

                    if (doAdd)
                    {
                        workPoints.Add(thisPoint);
                        prev = thisPoint;
                        first = true;
                    }

                    doAdd = true;
                    thisPoint = this[iSeg].End;
                    if (first)
                        if (prev == thisPoint)
                            doAdd = false;

                    if (doAdd)
                    {
                        workPoints.Add(thisPoint);
                        prev = thisPoint;
                        first = true;
                    }
                }

                Point3d[] points = new Point3d[workPoints.Count];

                if (workPoints.Count > 0)
                    workPoints.CopyTo(points);

                return points;
            }
        }

        /// <summary>
        /// Tests every segment of this collection against every segment of segs with IntersectWith
        /// and keeps each hit point once, in the order of this collection's segments, then those of
        /// segs. A null segs throws; no hits give an empty array.
        /// </summary>
        public Point3d[] Intersections(LineSeg3dCollection segs)
        {
            if (segs == null)
            {
                throw new ArgumentNullException("segs");
            }

            Point3dCollection points = new Point3dCollection();

            for (int i = 0; i < Count; i++)
            {
                for (int k = 0; k < segs.Count; k++)
                {
                    Point3d intersection;
                    if (this[i].IntersectWith(segs[k], out intersection))
                    {
                        // Uses Point3d's == to drop a point that is already stored, so a crossing
                        // reported by several segment pairs, such as at a shared joint, appears
                        // once.
                        if (!points.Exists(pt => pt == intersection))
                        {
                            points.Add(intersection);
                        }
                    }
                }
            }

            Point3d[] retPoints = new Point3d[points.Count];

            if (points.Count > 0)
                points.CopyTo(retPoints);

            return retPoints;
        }

        #endregion
    }
}
