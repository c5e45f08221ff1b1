using System;

namespace RenviNix.Geometry
{
    /// <summary>
    /// Represents a 2 dimensional vector
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public struct Vector2d
	{
		#region Private Member Variables
		private double _X;
		private double _Y;
		#endregion
		#region Public Constructors
		public Vector2d(double x, double y)
		{
			_X = x;
			_Y = y;
		}
		/// <summary>
		/// The angle is in radians and gives a unit vector. For example, PI/2 gives about (0, 1).
		/// </summary>
		public Vector2d(double angle)
		{
			_X = System.Math.Cos(angle);
			_Y = System.Math.Sin(angle);
		}
		public Vector2d(Vector2d vector)
		{
			_X = vector._X;
			_Y = vector._Y;
		}
        public void Set(double x, double y)
        {
            _X = x;
            _Y = y;
        }
        public void Set(double angle)
        {
            _X = System.Math.Cos(angle);
            _Y = System.Math.Sin(angle);
        }
        /// <summary>
        /// Z is dropped.
        /// </summary>
        public Vector2d(Vector3d vector)
        {
            _X = vector.X;
            _Y = vector.Y;
        }
        #endregion
		#region Public Casting Operator
		/// <summary>
		/// Z is set to 0.
		/// </summary>
		public static explicit operator Vector3d(Vector2d vector)
		{
			return new Vector3d(vector.X, vector.Y, 0.0);
		}
		#endregion
		#region Public Constants
		public static readonly Vector2d XAxis = new Vector2d(1, 0);
        public static readonly Vector2d YAxis = new Vector2d(0, 1);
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
		public double Length
		{
			get
			{
				return System.Math.Sqrt(_X * _X + _Y * _Y);
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Each component is tested separately against the shared tolerance.
		/// </summary>
		public bool IsZeroLength()
		{
			return (Tolerance.IsNearZero(_X) && Tolerance.IsNearZero(_Y));
		}
		/// <summary>
		/// The unit vectors either sum or differ to near zero, so opposite directions count as
		/// parallel. For example, (1,0) and (-2,0) normalize to (1,0) and (-1,0), whose sum is
		/// zero. The 0.001 limit is absolute because both inputs have length 1.
		/// </summary>
		public bool IsParallelTo(Vector2d vector)
		{
			// A zero-length receiver throws InvalidOperationException and a zero-length argument
			// throws ArgumentException, so callers can tell which one failed.
			if (IsZeroLength())
			{
				throw new InvalidOperationException(Resource.ThisVectorZeroLength);
			}
			if (vector.IsZeroLength())
			{
				throw new ArgumentException(Resource.VectorZeroLength, "vector");
			}

			Vector2d normal1 = Normal();
			Vector2d normal2 = vector.Normal();
			Vector2d add1 = normal1 + normal2;
			Vector2d add2 = normal1 - normal2;

			if (Math.Abs(add1.Length) < 0.001 || Math.Abs(add2.Length) < 0.001)
				{ return true; }
			else
				{ return false; }
		}
		public bool IsPerpendicularTo(Vector2d vector)
		{
			if (IsZeroLength())
			{
				throw new InvalidOperationException(Resource.ThisVectorZeroLength);
			}
			if (vector.IsZeroLength())
			{
				throw new ArgumentException(Resource.VectorZeroLength, "vector");
			}

			Vector2d normal1 = Normal();
			Vector2d normal2 = vector.Normal();
			double dotproduct = normal1.DotProduct(normal2);

			// The dot product of unit vectors is the cosine of the angle between them. Below 0.002
			// means within about 0.11 degrees of a right angle.
			return (Math.Abs(dotproduct) < 0.002);
		}
		public double AngleTo(Vector2d vector)
		{
			if (IsZeroLength())
			{
				throw new InvalidOperationException(Resource.ThisVectorZeroLength);
			}
			if (vector.IsZeroLength())
			{
				throw new ArgumentException(Resource.VectorZeroLength, "vector");
			}

			Vector2d normal1 = Normal();
			Vector2d normal2 = vector.Normal();
			// Rounding can push the dot product of unit vectors slightly past 1, and Acos would
			// then return NaN. The result lies in 0..PI radians and carries no sign. For example,
			// (1,0) to (0,-1) gives PI/2.
			double dotproduct = System.Math.Max(-1.0, System.Math.Min(1.0, normal1.DotProduct(normal2)));
			return System.Math.Acos(dotproduct);
		}
		/// <summary>
		/// Calculate the perpendicular vector.
		/// </summary>
		/// <returns>The perpendicular vector.</returns>
		public Vector2d PerpendicularVector()
		{
			// This rotates a quarter turn counter-clockwise, so (1,0) becomes (0,1).
			return new Vector2d(-Y, X);
		}
		/// <summary>
		/// Get a normalized version of the vector.
		/// </summary>
		/// <returns>The vector normal.</returns>
		public Vector2d Normal()
		{
			if (IsZeroLength())
				throw new InvalidOperationException(Resource.ThisVectorZeroLength);
			// Normalizing a copy leaves this vector unchanged.
			Vector2d newVect = new Vector2d(this);
			newVect.Normalize();
			return newVect;
		}
		/// <summary>
		/// Calculate the dot product of this vector with another.
		/// </summary>
		/// <param name="vector">Vector to dot product with.</param>
		/// <returns>The dot product.</returns>
		public double DotProduct(Vector2d vector)
		{
			return X * vector.X + Y * vector.Y;
		}
		/// <summary>
		/// Calculate the cross product between this vector and another
		/// </summary>
		/// <param name="vector">Vector to cross product with.</param>
		/// <returns>The cross product.</returns>
		public double CrossProduct(Vector2d vector)
		{
			// This is the Z component of the 3D cross product. It is positive when the argument
			// lies counter-clockwise from this vector, so (1,0) with (0,1) gives 1.
			return -Y * vector.X + X * vector.Y;
		}
		public void Normalize()
		{
			if (IsZeroLength()) {throw new InvalidOperationException(Resource.ThisVectorZeroLength);}

			// Length is read once before either division. Reading it after _X changes would give Y
			// a different divisor.
			double length = Length;
			_X /= length;
			_Y /= length;
		}
		#endregion
		#region Public Operators
		/// <summary>
		/// Add the components of two vectors and return a new vector.
		/// </summary>
		/// <param name="lhs">The left hand side vector.</param>
		/// <param name="rhs">The right hand side vector.</param>
		/// <returns>New vector.</returns>
		public static Vector2d operator +(Vector2d lhs, Vector2d rhs)
		{
			return new Vector2d(lhs.X + rhs.X, lhs.Y + rhs.Y);
		}
		public Vector2d Add(Vector2d vector)
		{
			return new Vector2d(X + vector.X, Y + vector.Y);
		}
		/// <summary>
		/// Subtract the components of two vectors and return a new vector.
		/// </summary>
		/// <param name="lhs">The left hand side vector.</param>
		/// <param name="rhs">The right hand side vector.</param>
		/// <returns>New vector.</returns>
		public static Vector2d operator -(Vector2d lhs, Vector2d rhs)
		{
			return new Vector2d(lhs.X - rhs.X, lhs.Y - rhs.Y);
		}
		public Vector2d Subtract(Vector2d vector)
		{
			return new Vector2d(X - vector.X, Y - vector.Y);
		}
		/// <summary>
		/// Return a new vector with opposite sign.
		/// </summary>
		/// <param name="vector">The vector to negate.</param>
		/// <returns>New vector.</returns>
		public static Vector2d operator -(Vector2d vector)
		{
			return new Vector2d(-vector.X, -vector.Y);
		}
		public Vector2d Negate()
		{
			return -this;
		}
		/// <summary>
		/// Scale the vector by a specified amount.
		/// </summary>
		/// <param name="vector">The vector to scale.</param>
		/// <param name="multiplier">The amount to scale the vector by.</param>
		/// <returns>New Vector.</returns>
		public static Vector2d operator *(Vector2d vector, double multiplier)
		{
			return new Vector2d(multiplier * vector.X, multiplier * vector.Y);
		}
		public Vector2d Multiply(double multiplier)
		{
			return this * multiplier;
		}
		public static Vector2d operator *(double multiplier, Vector2d vector)
		{
			return vector * multiplier;
		}
		/// <summary>
		/// Compares two vectors for equality.
		/// </summary>
		/// <param name="lhs">The left hand side vector.</param>
		/// <param name="rhs">The right hand side vector.</param>
		/// <returns>true if equal, false if not.</returns>
		public static bool operator ==(Vector2d lhs, Vector2d rhs)
		{
			// Equality is tolerance-based through IsZeroLength, not exact.
			return (lhs - rhs).IsZeroLength();
		}
		/// <summary>
		/// Determines if two vectors are the same.
		/// </summary>
		/// <param name="obj">The object to be tested.</param>
		/// <returns>True if the vectors are the same, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			if (!(obj is Vector2d))
				return false;

			Vector2d objVector = (Vector2d)obj;
			return this == objVector;
		}
		public override int GetHashCode()
		{
			// Equality compares within a tolerance, so only a constant hash code stays consistent with it.
			return 0;
		}
		/// <summary>
		/// Compares two vectors for inequality.
		/// </summary>
		/// <param name="lhs">The left hand side vector.</param>
		/// <param name="rhs">The right hand side vector.</param>
		/// <returns>true if not equal, false if they are.</returns>
		public static bool operator !=(Vector2d lhs, Vector2d rhs)
		{
			return !(lhs == rhs);
		}
		#endregion
		#region Public Overrides
		public override string ToString()
		{
			return "(" + X.ToString(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat) + ", " +
						 Y.ToString(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat) + ")";
		}
		#endregion
	}
} // End Namespace.
