using System;
using System.Collections.Generic;
using System.Collections;
using RenviNix.Geometry;
using RenviNix.Geometry.Trigonometry;

namespace RenviNix.Geometry
{
    /// <summary>
    /// A mutable list of 2D points read as an open polyline, where point i joins point i + 1;
    /// comparisons go through Tolerance, so near-equal values count as equal.
    /// </summary>
    public class PointList2d : List<Point2d>
    {
        #region Constructors

        public PointList2d() : base()
        {
        }
        public PointList2d(IEnumerable<Point2d> enumerable)
            : base(enumerable)
        {
        }
        public PointList2d(int capacity) : base(capacity)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Two lists are equal only when both are PointList2d with the same count and equal points
        /// at each index, so the same points in a different order are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool isEqual = false;
            if (obj != null)
            {
                PointList2d list = obj as PointList2d;
                if (list != null)
                {
                    if (this.Count == list.Count)
                    {
                        isEqual = true;
                        for (int i = 0; i < this.Count; i++)
                        {
                            if (this.At(i) != list.At(i))
                            {
                                isEqual = false;
                                break;
                            }
                        }
                    }
                }
            }
            return isEqual;
        }
        /// <summary>
        /// The sum of the point hashes ignores order, so lists that hold the same points in a
        /// different order share a hash, which the contract allows.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            foreach (Point2d item in this)
            {
                hashCode += item.GetHashCode();
            }
            return hashCode + this.Count;
        }
        public void AddPoints(params Point2d[] values)
        {
            foreach (Point2d value in values)
            {
                this.Add(value);
            }
        }
        /// <summary>
        /// Only the first and last X values decide the direction; points between them are not
        /// looked at, and a list with fewer than two points is left alone.
        /// </summary>
        public void OrderLeftToRight()
        {
            if (this.Count >= 2)
            {
                Point2d firstPoint = this.FirstPoint;
                Point2d lastPoint = this.LastPoint;
                // Equal end X values (within tolerance) leave the order unchanged.
                if (Tolerance.Compare(firstPoint.X, lastPoint.X) > 0)
                {
                    this.Reverse();
                }
            }
        }
        /// <summary>
        /// Reversing after the left-to-right step ends with the first point's X no smaller than the
        /// last point's X.
        /// </summary>
        public void OrderRightToLeft()
        {
            this.OrderLeftToRight();
            this.Reverse();
        }
        /// <summary>
        /// Of each group of coincident points the last one is kept, because an index is marked only
        /// when a later point matches it; for A, B, A′ with A′ near A, index 0 is removed and the
        /// result is B, A′.
        /// </summary>
        public void RemoveDuplicatePoints()
        {
            List<int> indexesToDelete = new List<int>();
            for (int outerPoint = 0; outerPoint < this.Count - 1; outerPoint++)
            {
                for (int innerPoint = outerPoint + 1; innerPoint < this.Count; innerPoint++)
                {
                    Point2d outer = this[outerPoint];
                    Point2d inner = this[innerPoint];

                    if (Tolerance.IsNearZero(outer.DistanceTo(inner)))
                    {
                        indexesToDelete.Add(outerPoint);
                        // Each outer index is marked at most once, so the delete list holds no
                        // duplicates and is in ascending order.
                        break;
                    }
                }
            }
            // Deleting from the highest index down keeps the indexes still waiting to be deleted
            // valid.
            for (int delIndex = indexesToDelete.Count - 1; delIndex >= 0; delIndex--)
            {
                this.RemoveAt(indexesToDelete[delIndex]);
            }
        }
        /// <summary>
        /// Each middle point is tested against its original neighbours, so a run of collinear
        /// points such as (0,0),(1,0),(2,0),(3,0) loses both inner points in one pass; first and
        /// last points are never removed.
        /// </summary>
        public void RemoveInlinePoints()
        {
            List<int> indexesToRemove = new List<int>();
            for (int i = 1; i < this.Count - 1; i++)
            {
                Point2d previous = this[i - 1];
                Point2d middle = this[i];
                Point2d next = this[i + 1];
                // IsOn throws when previous and next coincide, so duplicates have to be removed
                // before this is called.
                LineSeg2d candidate = new LineSeg2d(previous, next);
                if (candidate.IsOn(middle))
                {
                    indexesToRemove.Add(i);
                }
            }
            for (int i = indexesToRemove.Count - 1; i >= 0; i--)
            {
                this.RemoveAt(indexesToRemove[i]);
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when the list is empty.
        /// </summary>
        public Point2d FirstPoint
        {
            get { return this[0]; }
        }

        public Point2d LastPoint
        {
            get { return this[this.Count - 1]; }
        }

        public Point2d At(int index)
        {
            return this[index];
        }

        /// <summary>
        /// Compares each segment with its counterpart in a reversed copy: the pair matches
        /// when Y components agree and X components are negated, so (0,0),(1,1),(2,0) has
        /// directions (1,1),(1,-1) against (-1,1),(-1,-1) and is symmetric.
        /// </summary>
        public bool IsSymmetrical()
        {
            bool isSymmetrical = true;
            PointList2d reverseList = new PointList2d(this);
            // The copy is always reversed, whatever direction this list runs in.
            reverseList.Reverse();
            // Both lists have the same point count, so the two segment lists are the same length.
            List<LineSeg2d> segmentlist = this.Segments;
            List<LineSeg2d> reverseSegmentlist = reverseList.Segments;
            for (int i = 0; i < segmentlist.Count; i++)
            {
                LineSeg2d orgLine = segmentlist[i];
                LineSeg2d revLine = reverseSegmentlist[i];
                Vector2d orgVector = orgLine.Direction();
                Vector2d revVector = revLine.Direction();
                if ((Tolerance.Compare(orgVector.Y, revVector.Y) != 0) || (Tolerance.Compare(orgVector.X, -revVector.X) != 0))
                {
                    isSymmetrical = false;
                    break;
                }
            }

            return isSymmetrical;
        }

        /// <summary>
        /// Segments next to each other share an end point and would always meet, so only pairs two
        /// or more apart are tested; meeting the last segment at the start of the first also
        /// counts.
        /// </summary>
        public bool IsSelfIntersecting()
        {
            bool hasSelfIntersect = false;

            List<LineSeg2d> candidateLines = this.Segments;
            for (int start = 0; start < candidateLines.Count; start++)
            {
                LineSeg2d outerLine = candidateLines[start];
                for (int inner = start + 2; inner < candidateLines.Count; inner++)
                {
                    LineSeg2d innerLine = candidateLines[inner];
                    Point2d point;
                    // The loop continues after a hit; the result is only whether any hit was
                    // found.
                    if (outerLine.IntersectWith(innerLine, out point))
                    {
                        hasSelfIntersect = true;
                    }
                }
            }
            return hasSelfIntersect;
        }

        /// <summary>
        /// A new list is built on each access, so callers that index it repeatedly pay for the
        /// rebuild every time; fewer than two points give an empty list.
        /// </summary>
        public List<LineSeg2d> Segments
        {
            get
            {
                List<LineSeg2d> segments = new List<LineSeg2d>();
                for (int i = 0; i < this.Count - 1; i++)
                {
                    segments.Add(new LineSeg2d(this[i], this[i + 1]));
                }
                return segments;
            }
        }

        /// <summary>
        /// Looks for the segment whose X range, in either direction, contains offset; returns its
        /// index, or -1 with segment null when none does.
        /// </summary>
        public int SegmentAtOffset(double offset, bool returnFirstSegment, out LineSeg2d segment)
        {
            int position = -1;
            segment = null;
            List<LineSeg2d> segments = this.Segments;
            for (int i = 0; i < segments.Count; i++)
            {
                LineSeg2d candidate = segments[i];
                // The two tests accept segments running left to right or right to left, with the
                // ends inclusive within tolerance.
                if ((Tolerance.Compare(offset, candidate.Start.X) >= 0 && Tolerance.Compare(offset, candidate.End.X) <= 0) ||
                    (Tolerance.Compare(offset, candidate.Start.X) <= 0 && Tolerance.Compare(offset, candidate.End.X) >= 0))
                {
                    position = i;
                    segment = candidate;
                    // Without returnFirstSegment the loop keeps going, so the last matching
                    // segment wins.
                    if (returnFirstSegment)
                    {
                        break;
                    }
                }
            }
            return position;
        }

        /// <summary>Removes duplicate and collinear points from the instance and reorders them 
        /// left-to-right or right-to-left consistent with 'leftToRight'. Collinear points are 
        /// removed if they occur between two points in the set, the Start (first point) or end 
        /// (last point).</summary>
        /// <param name="leftToRight">If true orders the points left to right else right to left.</param>
        /// <returns>True if the points self-intersect, false otherwise.</returns>
        public bool Normalise(bool leftToRight)
        {
            // Duplicates go first because RemoveInlinePoints builds segments between neighbours
            // and would throw on a zero-length one.
            this.RemoveDuplicatePoints();
            this.RemoveInlinePoints();
            if (leftToRight)
            {
                this.OrderLeftToRight();
            }
            else
            {
                this.OrderRightToLeft();
            }
            return this.IsSelfIntersecting();
        }

        /// <summary>Returns the pitch of the segment at 'segmentIndex'.</summary>
        /// <param name="segmentIndex">0 based index of the segment in this list of 
        /// points.</param>
        /// <returns>The pitch of the segment.</returns>
        public double Pitch(int segmentIndex)
        {
            // An empty segment list returns 0 without checking segmentIndex; otherwise an index
            // out of range throws.
            if (this.Segments.Count == 0)
            {
                return 0.0;
            }
            else
            {
                LineSeg2d segment = this.Segments[segmentIndex];
                Vector2d vector = new Vector2d(segment.End.X - segment.Start.X, segment.End.Y - segment.Start.Y);
                // AngleTo gives the size of the angle, and the sign comes from the next step: a
                // segment from (0,0) to (1,-1) gives the magnitude of 45 degrees, which is then
                // negated.
                double pitch = Geometry.Vector2d.XAxis.AngleTo(vector);
                // Determine if we are calculating clockwise or anticlockwise rotation.
                if (Tolerance.Compare(segment.End.Y - segment.Start.Y, 0.0) < 0)
                {
                    pitch *= -1;
                }
                return pitch;
            }
        }



        /// <summary>Returns true if the segment at 'segmentIndex' is horizontal.</summary>
        /// <param name="segmentIndex">0 based index of the segment in this list of 
        /// points.</param>
        /// <returns>True is the segment is horizontal.</returns>
        public bool IsHorizontal(int segmentIndex)
        {
            return IsHorizontal(this.Pitch(segmentIndex));
        }

        /// <summary>Returns true if the segment at 'segmentIndex' is vertical.</summary>
        /// <param name="segmentIndex">0 based index of the segment in this list of 
        /// points.</param>
        /// <returns>True is the segment is vertical.</returns>
        public bool IsVertical(int segmentIndex)
        {
            return IsVertical(this.Pitch(segmentIndex));
        }

        /// <summary>
        /// Accepts 0 and both +180 and -180 degrees, because Pitch can return either sign for a
        /// segment pointing left.
        /// </summary>
        public static bool IsHorizontal(double pitch)
        {
            bool isHorizontal = true;
            if (Tolerance.Compare(pitch, 0.0) != 0 && Tolerance.Compare(pitch, Angle.Degrees180) != 0 &&
                Tolerance.Compare(pitch, -Angle.Degrees180) != 0)
                isHorizontal = false;
            return isHorizontal;
        }
        public static bool IsVertical(double pitch)
        {
            bool isVertical = true;
            if (Tolerance.Compare(pitch, +Angle.Degrees90) != 0 && Tolerance.Compare(pitch, -Angle.Degrees90) != 0)
                isVertical = false;
            return isVertical;
        }

        /// <summary>Transforms 'this' by applying the transformation specified by 'transform'. The 
        /// x and y values are taken and a z ordinate of zero is assumed.</summary>
        /// <param name="transform">The transformation to apply.</param>
        public void TransformBy(TransformationMatrix transform)
        {
            if (transform == null)
            {
                throw new ArgumentNullException("transform");
            }
            for (int i = 0; i < this.Count; i++)
            {
                // The point is raised to 3D with Z set to zero so it can use the 3D transform; any
                // Z the transform produces is lost when converting back.
                Point3d transformPoint = new Point3d(this[i]);
                transformPoint.TransformBy(transform);
                this[i] = new Point2d(transformPoint);
            }
        }

        /// <summary>Moves all the points in the list by 'vector'.</summary>
        /// <param name="vector">The amount to translate the points in the list.</param>
        public void TranslateBy(Vector2d vector)
        {
            for (int i = 0; i < this.Count; i++)
            {
                this[i] = new Point2d(this[i].X + vector.X, this[i].Y + vector.Y);
            }
        }

        /// <summary>
        /// Finds where the vertical line x = offset crosses the matched segment, using the
        /// segment's infinite line, so a point exactly on an end is found too.
        /// </summary>
        public bool PointAtOffset(double offset, bool returnPointOfFirstSegment, out Point2d point)
        {
            LineSeg2d segment;
            int segmentIndex = this.SegmentAtOffset(offset, returnPointOfFirstSegment, out segment);
            if (segmentIndex >= 0)
            {
                //Vertical line
                Point2d ip;
                Line2d vertLine = new Line2d(new Point2d(offset, 0.0), Vector2d.YAxis);
                Line2d seg = new Line2d(segment.Start, segment.End);
                // Vertical segments are parallel to the probe and return false even though their X
                // matches.
                if (seg.IntersectWith(vertLine, out ip))
                {
                    point = ip;
                    return true;
                }
            }
            // On failure the point is set to Origin only to satisfy the out parameter.
            point = Point2d.Origin;
            return false;
        }

        public int FindClosestPoint(Point2d point)
        {
            int closestIndex = -1;
            if (this.Count > 0)
            {
                closestIndex = 0;
                double closestDistance = point.DistanceTo(this[0]);
                for (int i = 1; i < this.Count; i++)
                {
                    double currentDistance = point.DistanceTo(this[i]);
                    // When two distances are equal within tolerance the earlier index is kept.
                    if (Tolerance.Compare(currentDistance, closestDistance) < 0)
                    {
                        closestIndex = i;
                        closestDistance = currentDistance;
                    }
                }
            }
            return closestIndex;
        }

        public double getXMax()
        {
            if (this.Count == 0)
            {
                throw new InvalidOperationException("Count");
            }
            double maxOrdinate = this[0].X;
            for (int i = 1; i < this.Count; i++)
            {
                maxOrdinate = Math.Max(maxOrdinate, this[i].X);
            }
            return maxOrdinate;
        }

        public double getYMax()
        {
            if (this.Count == 0)
            {
                throw new InvalidOperationException("Count");
            }
            double maxOrdinate = this[0].Y;
            for (int i = 1; i < this.Count; i++)
            {
                maxOrdinate = Math.Max(maxOrdinate, this[i].Y);
            }
            return maxOrdinate;
        }

        public double getXMin()
        {
            if (this.Count == 0)
            {
                throw new InvalidOperationException("Count");
            }
            double minOrdinate = this[0].X;
            for (int i = 1; i < this.Count; i++)
            {
                minOrdinate = Math.Min(minOrdinate, this[i].X);
            }
            return minOrdinate;
        }

        public double getYMin()
        {
            if (this.Count == 0)
            {
                throw new InvalidOperationException("Count");
            }
            double minOrdinate = this[0].Y;
            for (int i = 1; i < this.Count; i++)
            {
                minOrdinate = Math.Min(minOrdinate, this[i].Y);
            }
            return minOrdinate;
        }

        /// <summary>
        /// Evaluated lazily: the points are produced as the caller enumerates, reading the list as
        /// it is at that time, in segment order.
        /// </summary>
        public IEnumerable<Point2d> Intersections(Line2d line)
        {
            for (int index = 0; index < this.Count - 1; index++)
            {
                LineSeg2d segment = new LineSeg2d(this[index], this[index + 1]);
                Point2d point;
                if (segment.IntersectWith(line, out point))
                    yield return point;
            }
        }

        #endregion
    }
}

namespace RenviNix.Geometry.Trigonometry
{
    /// <summary>Provides static methods for performing right angle trigonometry including calculating 
    /// the unknown angle and hypotenuse/opposite side in a right angle triangle.</summary>
    public static class RAT
    {
        /// <summary>Returns the angle (in radians) from the hypotenuse and the given opposite side.</summary>
        /// <param name="opposite">The specified opposite side.</param>
        /// <param name="hypotenuse">The hypotenuse side.</param>
        /// <returns>The angle (in radians).</returns>
        public static double AngleFromOppAndHyp(double opposite, double hypotenuse)
        {
            // Asin returns NaN when |opposite| > |hypotenuse|; Abs keeps the angle non-negative
            // whatever the signs of the sides.
            return Math.Abs(Math.Asin((opposite) / (hypotenuse)));
        }
        /// <summary>Returns the angle (in radians) from the adjacent and the given hypotenuse side.</summary>
        /// <param name="adjacent">The specified adjacent side.</param>
        /// <param name="hypotenuse">The hypotenuse side.</param>
        /// <returns>The angle (in radians).</returns>
        public static double AngleFromAdjAndHyp(double adjacent, double hypotenuse)
        {
            return Math.Abs(Math.Acos(adjacent / hypotenuse));
        }
        /// <summary>Returns the angle (in radians) from the adjacent and the given opposite side.</summary>
        /// <returns>The angle (in radians).</returns>
        /// <param name="adjacent">The specified adjacent side.</param>
        /// <param name="opposite">The opposite side.</param>
        public static double AngleFromOppAndAdj(double opposite, double adjacent)
        {
            // With adjacent 0 the ratio is infinite and Atan gives pi/2; 0/0 gives NaN.
            return Math.Abs(Math.Atan((opposite) / (adjacent)));
        }

        /// <summary>Returns the opposite side in a right angle triangle from the hypotenuse and 
        /// given angle (in radians).</summary>
        public static double OppFromHypAndAngle(double hypotenuse, double angle)
        {
            return Math.Abs(hypotenuse * Math.Sin(angle));
        }
        /// <summary>Returns the adjacent length from the hypotenuse and given angle (in radians).</summary>
        public static double AdjFromHypAndAngle(double hypotenuse, double angle)
        {
            return Math.Abs(hypotenuse * Math.Cos(angle));
        }

        /// <summary>Returns the opposite length from the adjacent and given angle (in radians).</summary>
        public static double OppFromAdjAndAngle(double adjacent, double angle)
        {
            return Math.Abs(adjacent * Math.Tan(angle));
        }

        /// <summary>Returns the hypotenuse length from the opposite side and given angle (in radians).</summary>
        public static double HypFromOppAndAngle(double opposite, double angle)
        {
            return Math.Abs(opposite / Math.Sin(angle));
        }

        /// <summary>Returns the hypotenuse length from the adjacent and given angle (in radians).</summary>
        public static double HypFromAdjAndAngle(double adjacent, double angle)
        {
            return Math.Abs(adjacent / Math.Cos(angle));
        }

        /// <summary>Returns the adjacent length from the given opposite side and angle (in radians).</summary>
        public static double AdjFromOppAndAngle(double opposite, double angle)
        {
            return Math.Abs(opposite / Math.Tan(angle));
        }

        /// <summary>Returns the hypotenuse length from the given opposite and adjacent sides.</summary>
        public static double HypFromOppAndAdj(double opposite, double adjacent)
        {
            return Math.Abs(Math.Sqrt((opposite * opposite) + (adjacent * adjacent)));
        }

        /// <summary>Returns the opposite length from the given hypotenuse and adjacent sides.</summary>
        public static double OppFromHypAndAdj(double hypotenuse, double adjacent)
        {
            // A NaN result follows when adjacent is longer than hypotenuse, because the value
            // under the root is negative.
            return Math.Abs(Math.Sqrt((hypotenuse * hypotenuse) - (adjacent * adjacent)));
        }

        /// <summary>Returns the adjacent length from the hypotenuse and opposite side lengths.</summary>
        public static double AdjFromHypAndOpp(double hypotenuse, double opposite)
        {
            return Math.Abs(Math.Sqrt((hypotenuse * hypotenuse) - (opposite * opposite)));
        }
    }

}
