using System;

namespace RenviNix.Geometry
{
    /// <summary>
    /// Represents a 3 dimensional vector
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public struct Vector3d
	{
		#region Private Member Variables
		private double _X;
		private double _Y;
		private double _Z;
		#endregion
		#region Public Constructors
		public Vector3d(double x, double y, double z)
		{
			_X = x;
			_Y = y;
			_Z = z;
		}
		/// <summary>
		/// The vector runs from the first point to the second, so it equals to - from.
		/// </summary>
		public Vector3d(Point3d from, Point3d to)
		{
			_X = to.X - from.X;
			_Y = to.Y - from.Y;
			_Z = to.Z - from.Z;
		}
		#endregion
		#region Public Casting Operator
		/// <summary>
		/// The cast drops Z, so it is explicit.
		/// </summary>
		public static explicit operator Vector2d(Vector3d vector)
		{
			return new Vector2d(vector);
		}
		#endregion
		#region Public Constants
		public static readonly Vector3d XAxis = new Vector3d(1, 0, 0);
		public static readonly Vector3d YAxis = new Vector3d(0, 1, 0);
		public static readonly Vector3d ZAxis = new Vector3d(0, 0, 1);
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
		public double Length
		{
			get
			{
				return System.Math.Sqrt(_X * _X + _Y * _Y + _Z * _Z);
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Each component is tested separately against the shared tolerance.
		/// </summary>
		public bool IsZeroLength()
		{
			return (Tolerance.IsNearZero(_X) && Tolerance.IsNearZero(_Y) && Tolerance.IsNearZero(_Z));
		}
		/// <summary>
		/// The unit vectors either sum or differ to near zero, so opposite directions count as
		/// parallel, as for Vector2d.
		/// </summary>
		public bool IsParallelTo(Vector3d vector)
		{
			if (IsZeroLength())
			{
				throw new InvalidOperationException(Resource.ThisVectorZeroLength);
			}
			if (vector.IsZeroLength())
			{
				throw new ArgumentException(Resource.VectorZeroLength, "vector");
			}

			Vector3d normal1 = Normal();
			Vector3d normal2 = vector.Normal();
			Vector3d add1 = normal1 + normal2;
			Vector3d add2 = normal1 - normal2;

			return (Math.Abs(add1.Length) < 0.001 || Math.Abs(add2.Length) < 0.001);
		}
		public bool IsPerpendicularTo(Vector3d vector)
		{
			if (IsZeroLength())
			{
				throw new InvalidOperationException(Resource.ThisVectorZeroLength);
			}
			if (vector.IsZeroLength())
			{
				throw new ArgumentException(Resource.VectorZeroLength, "vector");
			}

			// The same 0.002 cosine limit as Vector2d.
			return (Math.Abs(Normal().DotProduct(vector.Normal())) < 0.002);
		}
		/// <summary>
		/// Get a normalized version of the vector.
		/// </summary>
		/// <returns>The vector normal.</returns>
		public Vector3d Normal()
		{
			if (IsZeroLength())
				throw new InvalidOperationException(Resource.ThisVectorZeroLength);
			Vector3d newVect = this;
			newVect.Normalize();
			return newVect;
		}
		public void Normalize()
		{
			if (IsZeroLength()) {throw new InvalidOperationException(Resource.ThisVectorZeroLength);}

			double length = Length;
			_X /= length;
			_Y /= length;
			_Z /= length;
		}
		/// <summary>
		/// Calculate the dot product of this vector with another.
		/// </summary>
		/// <param name="vector">Vector to dot product with.</param>
		/// <returns>The dot product.</returns>
		public double DotProduct(Vector3d vector)
		{
			return X * vector.X + Y * vector.Y + Z * vector.Z;
		}
		/// <summary>
		/// Calculate the cross product between this vector and another. XAxis with YAxis gives
		/// ZAxis.
		/// </summary>
		/// <param name="vector">Vector to cross product with.</param>
		/// <returns>The cross product.</returns>
		public Vector3d CrossProduct(Vector3d vector)
		{
			return new Vector3d(Y * vector.Z - Z * vector.Y, Z * vector.X - X * vector.Z, X * vector.Y - Y * vector.X);
		}
		/// <summary>
		/// Only the upper 3x3 part of the matrix is used: a direction is not moved by the
		/// translation column.
		/// </summary>
		/// <param name="transform">The transformation matrix to transform the vector by.</param>
		public void TransformBy(TransformationMatrix transform)
		{
			if (transform == null) { throw new ArgumentNullException("transform"); }

			double x = transform[0, 0] * _X + transform[0, 1] * _Y + transform[0, 2] * _Z;
			double y = transform[1, 0] * _X + transform[1, 1] * _Y + transform[1, 2] * _Z;
			double z = transform[2, 0] * _X + transform[2, 1] * _Y + transform[2, 2] * _Z;
			_X = x;
			_Y = y;
			_Z = z;
		}
		#endregion
		#region Public Operators
		public static Vector3d operator +(Vector3d lhs, Vector3d rhs)
		{
			return new Vector3d(lhs.X + rhs.X, lhs.Y + rhs.Y, lhs.Z + rhs.Z);
		}
		public static Vector3d operator -(Vector3d lhs, Vector3d rhs)
		{
			return new Vector3d(lhs.X - rhs.X, lhs.Y - rhs.Y, lhs.Z - rhs.Z);
		}
		public static Vector3d operator -(Vector3d vector)
		{
			return new Vector3d(-vector.X, -vector.Y, -vector.Z);
		}
		public static Vector3d operator *(Vector3d vector, double multiplier)
		{
			return new Vector3d(multiplier * vector.X, multiplier * vector.Y, multiplier * vector.Z);
		}
		public static Vector3d operator *(double multiplier, Vector3d vector)
		{
			return vector * multiplier;
		}
		/// <summary>
		/// Equality is tolerance-based through IsZeroLength, not exact.
		/// </summary>
		public static bool operator ==(Vector3d lhs, Vector3d rhs)
		{
			return (lhs - rhs).IsZeroLength();
		}
		public static bool operator !=(Vector3d lhs, Vector3d rhs)
		{
			return !(lhs == rhs);
		}
		public override bool Equals(object obj)
		{
			if (!(obj is Vector3d))
				return false;

			Vector3d objVector = (Vector3d)obj;
			return this == objVector;
		}
		public override int GetHashCode()
		{
			// Equality compares within a tolerance, so only a constant hash code stays consistent with it.
			return 0;
		}
		#endregion
		#region Public Overrides
		public override string ToString()
		{
			return "(" + X.ToString(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat) + ", " +
						 Y.ToString(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat) + ", " +
						 Z.ToString(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat) + ")";
		}
		#endregion
	}
} // End Namespace.
