using System;

namespace RenviNix.Geometry
{
    /// <summary>
    /// Represents a 3 dimensional point
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public struct Point3d
    {
        #region Private Member Variables
        private double _X;
        private double _Y;
        private double _Z;
        #endregion
        #region Public Constructors
        public Point3d(Point3d point)
        {
            _X = point._X;
            _Y = point._Y;
            _Z = point._Z;
        }
        public Point3d(double x, double y, double z)
        {
            _X = x;
            _Y = y;
            _Z = z;
        }
        public Point3d(Point2d point)
        {
            _X = point.X;
            _Y = point.Y;
            _Z = 0.0;
        }
        /// <summary>
        /// Unlike the constructors, this changes the point in place. Called on a copy returned by a
        /// property, it leaves the original unchanged.
        /// </summary>
        public void Set(double x, double y, double z)
        {
            _X = x;
            _Y = y;
            _Z = z;
        }
        public Point3d(Point2d point, double z)
        {
            _X = point.X;
            _Y = point.Y;
            _Z = z;
        }
        #endregion
        #region Public Casting Operators
        /// <summary>
        /// The cast drops Z, so it is explicit.
        /// </summary>
        public static explicit operator Point2d(Point3d point)
        {
            Point2d newPoint = new Point2d(point.X, point.Y);
            return newPoint;
        }
        #endregion
        #region Public Properties
        public double X
        {
            set { _X = value; }
            get { return _X; }
        }
        public double Y
        {
            set { _Y = value; }
            get { return _Y; }
        }
        public double Z
        {
            set { _Z = value; }
            get { return _Z; }
        }
        /// <summary>
        /// The origin
        /// </summary>
        public readonly static Point3d Origin = new Point3d(0.0, 0.0, 0.0);
        #endregion
        #region Public Methods
        /// <summary>
        /// Create a point at a specified distance from one point towards another.
        /// </summary>
        /// <param name="basePoint">The base point for the new point to project from.</param>
        /// <param name="otherPoint">The other point to project towards.</param>
        /// <param name="distance">The distance to project by.</param>
        public void SetAtDistance(Point3d basePoint, Point3d otherPoint, double distance)
        {
            // The direction runs from basePoint toward otherPoint, so it is only defined when the
            // two points differ. A negative distance places the point on the far side of
            // basePoint. For example, base (0,0,0), other (10,0,0) and distance 3 give (3,0,0).
            Vector3d offset = otherPoint - basePoint;
            offset.Normalize();
            // Assigning to this replaces the whole struct value at once.
            this = basePoint + (offset * distance);
        }
        /// <summary>
        /// Transforms the point by a given transformation matrix
        /// 
        /// Multiplies geometric point (as a column vector) by a transformation matrix to perform
        /// a geometric transformation.
        /// </summary>
        /// <param name="transform">The transformation matrix to transform the points by.</param>
        public void TransformBy(TransformationMatrix transform)
        {
            // A null matrix throws before any coordinate changes.
            if (transform == null) { throw new ArgumentNullException("transform"); }

            // Only the top three rows are used, with the point taken as (X,Y,Z,1). So column 3
            // adds a translation and the fourth row is never read. For example, an identity matrix
            // with [0,3] = 5 moves X by 5.
            double x = transform[0, 0] * _X + transform[0, 1] * _Y + transform[0, 2] * _Z + transform[0, 3];
            double y = transform[1, 0] * _X + transform[1, 1] * _Y + transform[1, 2] * _Z + transform[1, 3];
            double z = transform[2, 0] * _X + transform[2, 1] * _Y + transform[2, 2] * _Z + transform[2, 3];
            // The results are stored only after all three rows are computed. Writing _X earlier
            // would feed the new X into the y and z rows.
            _X = x;
            _Y = y;
            _Z = z;
        }
        /// <summary>
        /// Calculate the distance between two points.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>The distance.</returns>
        public double DistanceTo(Point3d point)
        {
            return (this - point).Length;
        }
        /// <summary>
        /// This skips the square root, so compare it against squared thresholds. For example,
        /// (0,0,0) to (3,4,0) gives 25, not 5.
        /// </summary>
        public double DistanceToSquared(Point3d point)
        {
            double x = point.X - _X;
            double y = point.Y - _Y;
            double z = point.Z - _Z;
            return x * x + y * y + z * z;
        }
        /// <summary>
        /// Calculate the squared distance between two points in plan, ignoring Z.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>The squared plan distance.</returns>
        public double PlanDistanceToSquared(Point3d point)
        {
            double x = point.X - _X;
            double y = point.Y - _Y;
            return x * x + y * y;
        }
        /// <summary>
        /// Calculate the squared distance to a 2 dimensional point in plan, ignoring Z.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>The squared plan distance.</returns>
        public double PlanDistanceToSquared(Point2d point)
        {
            double x = point.X - _X;
            double y = point.Y - _Y;
            return x * x + y * y;
        }
		
		#endregion
        #region Public Operators
		/// <summary>
		/// Create a vector by subtracting one point from another.
		/// </summary>
		/// <param name="lhs">The left hand side point.</param>
		/// <param name="rhs">The right hand side point.</param>
		/// <returns>A vector.</returns>
		public static Vector3d operator -(Point3d lhs, Point3d rhs)
		{
			Vector3d diffVector = new Vector3d(lhs.X - rhs.X, lhs.Y - rhs.Y, lhs.Z - rhs.Z);
			return diffVector;
		}
		/// <summary>
		/// Create a new point by adding a vector to a point.
		/// </summary>
		/// <param name="lhs">The left hand side point.</param>
		/// <param name="rhs">The right hand side vector.</param>
		/// <returns>The new point.</returns>
		public static Point3d operator +(Point3d lhs, Vector3d rhs)
		{
			// lhs arrives by value, so the caller's point is not altered.
			Point3d newPoint = lhs;
			newPoint.X += rhs.X;
			newPoint.Y += rhs.Y;
			newPoint.Z += rhs.Z;
			return newPoint;
		}
		public Point3d Add(Vector3d rhs)
		{
			Point3d newPoint = this;
			newPoint.X += rhs.X;
			newPoint.Y += rhs.Y;
			newPoint.Z += rhs.Z;
			return newPoint;
		}
		/// <summary>
		/// Create a new point by subtracting a vector from a point.
		/// </summary>
		/// <param name="lhs">The left hand side point.</param>
		/// <param name="rhs">The right hand side vector.</param>
		/// <returns>The new point.</returns>
		public static Point3d operator -(Point3d lhs, Vector3d rhs)
		{
			Point3d newPoint = lhs;
			newPoint.X -= rhs.X;
			newPoint.Y -= rhs.Y;
			newPoint.Z -= rhs.Z;
			return newPoint;
		}
		public Point3d Subtract(Vector3d rhs)
		{
			Point3d newPoint = this;
			newPoint.X -= rhs.X;
			newPoint.Y -= rhs.Y;
			newPoint.Z -= rhs.Z;
			return newPoint;
		}
		/// <summary>
		/// Compares two points for equality.
		/// </summary>
		/// <param name="lhs">The left hand side point.</param>
		/// <param name="rhs">The right hand side point.</param>
		/// <returns>true if equal, false if not.</returns>
		public static bool operator ==(Point3d lhs, Point3d rhs)
		{
			// Equality goes through IsZeroLength on the difference vector rather than comparing
			// coordinates exactly.
			return (lhs - rhs).IsZeroLength();
		}
		/// <summary>
		/// Determines if two points are the same.
		/// </summary>
		/// <param name="obj">The object to be tested.</param>
		/// <returns>True if the points are the same, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			if (!(obj is Point3d))
				return false;

			Point3d objPoint = (Point3d)obj;
			return this == objPoint;
		}
		public override int GetHashCode()
		{
			// Equality compares within a tolerance, so only a constant hash code stays consistent with it.
			return 0;
		}
		/// <summary>
		/// Compares two points for inequality.
		/// </summary>
		/// <param name="lhs">The left hand side point.</param>
		/// <param name="rhs">The right hand side point.</param>
		/// <returns>true if not equal, false if they are.</returns>
		public static bool operator !=(Point3d lhs, Point3d rhs)
		{
			return !(lhs == rhs);
		}
        #endregion
		#region Public Overrides
		public override string ToString()
		{
            // The current thread culture sets the number format, so the decimal separator can be a
            // comma and the text varies by machine.
            return "(" + X.ToString(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat) + ", " +
						 Y.ToString(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat) + ", " +
						 Z.ToString(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat) + ")";
		}
		#endregion
    }
} // End Namespace.
