/*
 * Represents a mutable 2D point that links plane geometry to 3D profiles. Arithmetic with Vector2d
 * moves points, and subtracting two points gives the vector that drives distance and equality.
 * ProjectToProfile uses LineSeg2d to find where a point falls along a profile's plan line, and
 * SegmentAtPoint to find the profile segment under it. It then interpolates a Z value, and the
 * Angle helpers at the end give directions in degrees.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;

namespace RenviNix.Geometry
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public struct Point2d
    {
        private double _X;
        private double _Y;

        /// <summary>
        /// Shared value at (0, 0); since this is a struct, callers receive copies and cannot change
        /// it through Set or the setters.
        /// </summary>
        public static readonly Point2d Origin = new Point2d(0, 0);

        // Constructors
        public Point2d(Point2d point)
        {
            _X = point._X;
            _Y = point._Y;
        }

        public Point2d(double x, double y)
        {
            _X = x;
            _Y = y;
        }

        /// <summary>
        /// Drops the Z coordinate of the 3D point.
        /// </summary>
        public Point2d(Point3d point)
        {
            _X = point.X;
            _Y = point.Y;
        }

        // Methods
        [Pure]
        public void Set(double x, double y)
        {
            _X = x;
            _Y = y;
        }

        /// <summary>
        /// Explicit because it invents Z = 0 rather than carrying a known height.
        /// </summary>
        public static explicit operator Point3d(Point2d point)
        {
            return new Point3d(point.X, point.Y, 0.0);
        }

        // Properties
        public double X
        {
            [Pure] get { return _X; }
            [Pure] set { _X = value; }
        }

        public double Y
        {
            [Pure] get { return _Y; }
            [Pure] set { _Y = value; }
        }

        [Pure]
        public double DistanceTo(Point2d point)
        {
            // Euclidean distance, taken as the length of the difference vector.
            return (this - point).Length;
        }

        /// <summary>
        /// Calculates a 3d point by extrapolating to the profile provided.
        /// </summary>
        /// <param name="profile">Not null</param>
        /// <returns>true if the extrapolation succeeds.</returns>
        [Pure]
        public bool ProjectToProfile(Point3d[] profile, out Point3d point)
        {
            bool success = false;

            if (profile == null)
            {
                throw new ArgumentNullException("profile");
            }

            // profile will have the from the bottom of the bottom chord in the 
            // first position and the top of the top chord in the last position of 
            // profile

            LineSeg2d line = new LineSeg2d((Point2d) profile[0], (Point2d) profile[profile.Length - 1]);
            Point2d p = line.ClosestPointTo(this);
			// A height is computed only when the point lies on the end-to-end line or the join
			// from p to the point is perpendicular to that line; otherwise the method returns
			// false with a default point.
			if (Tolerance.IsNearZero(line.DistanceTo(this)) ||
				line.IsPerpendicularTo(new LineSeg2d(p, this)))
			{
				// Null here means no segment's plan projection contains p, so a profile with gaps
				// or only zero-length plan steps makes this throw.
				LineSeg3d segment = SegmentAtPoint(p, profile);
				if (segment == null)
				{
					throw new InvalidOperationException(Resource.CantProjectProfile);
				}
				LineSeg2d segment2 = new LineSeg2d(segment);
				double radius1 = segment.Start.Z;
				double radius2 = segment.End.Z;
				// Linear interpolation of Z along the plan length: for a segment from (0,0,2) to
				// (10,0,6) and p at distance 5, offset = 5/10 * 4 = 2, so the height is 4.
				double z = radius2 - radius1;
				double length = segment2.Length;
				double distance = segment2.Start.DistanceTo(p);
				double offset = 0.0;
				// At the segment start the offset stays 0, so the height equals the start Z.
				if (!Tolerance.IsNearZero(distance))
				{
					offset = (distance / length) * z;
				}
				double height = radius1 + offset;
				point = new Point3d(p.X, p.Y, height);
				success = true;
			}
			else
			{
				point = default(Point3d);
				success = false;
			}

			return success; 
        }

        [Pure]
        internal static LineSeg3d SegmentAtPoint(Point2d point, Point3d[] profile)
        {
            LineSeg3d segment = null;
            if (profile == null) throw new ArgumentNullException("profile");

            LineSeg2d iseg = null;
            // Walks consecutive pairs and returns the first match, so where segments share an end
            // point the earlier segment wins; fewer than two points yields null.
            for (int j = 0; j < profile.Length - 1; j++)
            {
                iseg = new LineSeg2d((Point2d) profile[j], (Point2d) profile[j + 1]);
                // Skips pairs that coincide in plan, such as purely vertical steps, which have no
                // plan extent for IsOn to test.
                if (!Tolerance.IsNearZero(iseg.Length))
                {
                    if (iseg.IsOn(point))
                    {
                        segment = new LineSeg3d(profile[j], profile[j + 1]);
                        break;
                    }
                }
            }

            return segment;
        }

        #region operators

        public static Vector2d operator -(Point2d lhs, Point2d rhs)
        {
            Vector2d vector = new Vector2d(lhs.X - rhs.X, lhs.Y - rhs.Y);
            return vector;
        }

        public static Point2d operator +(Point2d lhs, Vector2d rhs)
        {
            // Works on a copy of the struct, so the operand is left unchanged.
            Point2d p1 = lhs;
            p1.X += rhs.X;
            p1.Y += rhs.Y;
            return p1;
        }

        [Pure]
        public Point2d Add(Vector2d rhs)
        {
            Point2d p1 = this;
            p1.X += rhs.X;
            p1.Y += rhs.Y;
            return p1;
        }

        public static Point2d operator -(Point2d lhs, Vector2d rhs)
        {
            Point2d p1 = lhs;
            p1.X -= rhs.X;
            p1.Y -= rhs.Y;
            return p1;
        }

        [Pure]
        public Point2d Subtract(Vector2d rhs)
        {
            Point2d p1 = this;
            p1.X -= rhs.X;
            p1.Y -= rhs.Y;
            return p1;
        }

        public static bool operator ==(Point2d lhs, Point2d rhs)
        {
            // Equality follows Vector2d.IsZeroLength on the difference, so points that differ
            // slightly can compare equal.
            return (lhs - rhs).IsZeroLength();
        }

        public override bool Equals(Object obj)
        {
            if(!(obj is Point2d)) return false;
            Point2d p= (Point2d) obj;
            return (this == p);
        }

        public override int GetHashCode()
        {
            // Equality compares within a tolerance, so only a constant hash code stays consistent with it.
            return 0;
        }

        public static bool operator !=(Point2d lhs, Point2d rhs)
        {
            return !(lhs == rhs);
        }

		public override string ToString()
		{
            // Rounds each coordinate to three decimals for display only.
            return String.Format("({0:0.000}, {1:0.000})", X, Y);
		}

        #endregion

        #region missing Eclipse Point2d methods

        [Pure]
        public Trigonometry.Angle Angle
        {
            // Direction of the position vector from the origin, built with Atan2 and converted to
            // degrees.
            get { return new Trigonometry.Angle(X, Y); }
        }

        [Pure]
        public Trigonometry.Angle AngleTo(Point2d point)
        {
            if (this == point)
                throw new InvalidOperationException("Distinct points required.");

            // Normalised to [0, 360): from (0,0) to (0,-1), Atan2 gives -90, which becomes 270.
            return (new Trigonometry.Angle(point.X - X, point.Y - Y)).ToPositive;
        }

        [Pure]
        public Point2d MovePolar(double distance, Trigonometry.Angle angle)
        {
            // Angle.Cos and Sin work in radians; for example, distance 2 at 90 degrees moves the
            // point to (X, Y + 2), subject to floating-point rounding.
            return new Point2d(X + distance * angle.Cos, Y + distance * angle.Sin);
        }

        #endregion
    }
}
