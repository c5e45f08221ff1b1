namespace RenviNix.Geometry.Trigonometry
{
	using System;
	using System.Collections.ObjectModel;
	using System.Diagnostics;

	[Serializable]
	public struct Angle: IEquatable<Angle>
	{
		// Constants for angle conversion
		public static readonly double Degrees90= (Math.PI/2.0);
		public static readonly double Degrees180= Math.PI;
		public static readonly double Degrees270= (3.0*Math.PI/2.0);
		public static readonly double Degrees360= (2.0*Math.PI);

		public static readonly Angle None= new Angle(Double.NaN);
		public static readonly Angle A360= new Angle(360);
		public static readonly Angle A270= new Angle(270);
		public static readonly Angle A180= new Angle(180);
		public static readonly Angle A90= new Angle(90);
		public static readonly Angle A45= new Angle(45);
		public static readonly Angle A0= new Angle(0);

		public static readonly ReadOnlyCollection<Angle> Axes= new ReadOnlyCollection<Angle>(
			new Angle[] { A0, A90, A180, A270 });

		// Data
		private readonly double _angle;
		private const double ZeroLimit= 1e-15;
		private static readonly Angle Tolerance= new Angle(0.01);


		public Angle(double angle)
		{
			_angle= angle;
		}


		public Angle(double dx, double dy)
		{
			_angle= (Math.Atan2(dy, dx) * 180.0 / Math.PI);
		}


		public static Angle FromQuadrant(Quadrant q)
		{
			switch (q)
			{
				case Quadrant.Q1:
					return A45;

				case Quadrant.Q2:
					return new Angle(135);

				case Quadrant.Q3:
					return new Angle(225);

				case Quadrant.Q4:
					return new Angle(315);

				case Quadrant.A0:
					return A0;

				case Quadrant.A90:
					return A90;

				case Quadrant.A180:
					return A180;

				case Quadrant.A270:
					return A270;

				default:
					throw new ArgumentOutOfRangeException("q");
			}
		}


		public double Degrees
		{
			get { return _angle; }
		}


		public double Radians
		{
			get { return _angle * Math.PI / 180.0; }
		}


		public static double RadiansToDegrees(double radians)
		{
			return radians * 180.0 / Math.PI;
		}


		public static double DegreesToRadians(double degrees)
		{
			return degrees * Math.PI / 180.0;
		}


		public double Cos
		{
			get { return Math.Cos(Radians); }
		}


		public double Sin
		{
			get { return Math.Sin(Radians); }
		}


		public double Tan
		{
			get { return Math.Tan(Radians); }
		}


		public Angle ToPositive
		{
			get
			{
				var angle= _angle;

				while (angle < 0.0)
					angle+= 360.0;

				while (angle >= 360.0)
					angle-= 360.0;

				return new Angle(angle);
			}
		}


		public Angle Abs
		{
			get { return new Angle(Math.Abs(_angle)); }
		}

			
		public Angle Range0To90
		{
			get
			{
				double x;
				Angle a;

				a= new Angle(_angle);
				a= a.ToPositive;
				x= a.Degrees;

				if (x > A180._angle)
					x-= A180._angle;

				if (x > A90._angle)
					x= A180._angle - x;

				return new Angle(x);
			}
		}


		public Angle RangeNeg90ToPos90
		{
			get
			{
				double x;
				
				x= Range0To180.Degrees;

				if (x > A90._angle)
					x-= A180._angle;

				return new Angle(x);
			}
		}


		public Angle Range0To180
		{
			get
			{
				double x;
				Angle a;

				a= new Angle(_angle);
				a= a.ToPositive;
				x= a.Degrees;

				if (x > A180._angle)
					x-= A180._angle;
				return new Angle(x);
			}
		}

		public Angle NormalLeft
		{
			get { return new Angle(_angle + 90.0).ToPositive; }
		}

		public Angle NormalRight
		{
			get { return new Angle(_angle - 90.0).ToPositive; }
		}

		public Angle Reverse
		{
			get { return new Angle(_angle - 180.0).ToPositive; }
		}

		public Angle Complement
		{
			get { return (A90 - ToPositive).ToPositive; }
		}

		public Angle Supplement
		{
			get { return (A180 - ToPositive).ToPositive; }
		}

		public Angle Explement
		{
			get { return (A360 - ToPositive).ToPositive; }
		}

		public Angle Reflect(Angle mirror)
		{
			return (new Angle(2 * mirror._angle) - ToPositive).ToPositive;
		}


		public Angle BisectTo(Angle ang)
		{
			double delta;

			delta= (ang - this).ToPositive._angle;
			return new Angle(_angle + 0.5*delta);
		}


		public Angle BisectTo(Angle ang, bool fullCircle)
		{
			double delta;

			if (fullCircle && (this == ang))
			{
				return ang.Reverse;
			}
			else
			{
				delta= (ang - this).ToPositive._angle;
				return new Angle(_angle + 0.5*delta);
			}
		}


		public Angle Bisect(Angle ang)
		{
			return (new Angle(Min(this, ang)._angle + 0.5 * Gap(ang)._angle)).ToPositive;
		}


		public bool IsNone
		{
			get { return Double.IsNaN(_angle); }
		}

		public bool IsParallel(Angle ang)
		{
			return IsParallel(ang, Tolerance);
		}

		public bool IsParallel(Angle ang, Angle tolerance)
		{
			double angle;
			Angle tol;

			angle= Math.Abs(_angle - ang._angle) % 180.0;
			tol= tolerance;
			return (angle < tol._angle) || (180.0 - angle < tol._angle);
		}

		public bool IsPerpendicular(Angle ang)
		{
			return IsPerpendicular(ang, Tolerance);
		}

		public bool IsPerpendicular(Angle ang, Angle tolerance)
		{
			return (IsParallel(ang.NormalLeft, tolerance));
		}

		public bool IsInGap(Angle angFrom, Angle angTo)
		{
			return IsInGap(angFrom, angTo, Tolerance);
		}

		public bool IsInGap(Angle angFrom, Angle angTo, Angle tolerance)
		{
			Angle gap;
			Angle dif;

			angFrom= angFrom.ToPositive;
			gap= (new Angle(angTo._angle - angFrom._angle)).ToPositive;
			dif= (new Angle(_angle - angFrom._angle + tolerance._angle)).ToPositive;
			return (dif._angle >= 0.0 && dif._angle <= gap._angle + 2.0 * tolerance._angle);
		}

		public bool IsVertical()
		{
			return IsParallel(A90, Tolerance);
		}

		public bool IsVertical(Angle tolerance)
		{
			return IsParallel(A90, tolerance);
		}

		public bool IsHorizontal()
		{
			return IsParallel(A0, Tolerance);
		}

		public bool IsAxial()
		{
			return IsVertical() || IsHorizontal();
		}

		public bool IsAxial(Angle tolerance)
		{
			return IsVertical(tolerance) || IsHorizontal(tolerance);
		}

		public bool IsHorizontal(Angle tolerance)
		{
			return IsParallel(A0, tolerance);
		}

		/// <param name="ang">ang is the angle that this instance 
		/// needs to be rotated to in a clock wise direction</param>
		public bool IsClockwise(Angle ang)
		{
			Angle a= new Angle(Degrees - ang.Degrees);
			if(a.Sin < 0) return false;
			return true;
		}

		public override int GetHashCode()
		{
			// Equality is tolerance based and wraps at 360 degrees, so all angles share one hash code.
			return 0;
		}

		public override bool Equals(object obj)
		{
			if (obj is Angle)
			{
				return (this == (Angle)obj);
			}
			else
				return false;
		}

		public static bool operator ==(Angle value1, Angle value2)
		{
			Angle diff;
			double angular;

			if ((Double.IsNaN(value1.Degrees)) && (Double.IsNaN(value2.Degrees)))
				return true;
			else
			{
				diff = value2 - value1;
				angular = diff.ToPositive._angle;
				return ((RenviNix.Geometry.Tolerance.CompareAngle(angular, 0.0) == 0) || (RenviNix.Geometry.Tolerance.CompareAngle(angular, 360.0) == 0));
			}
		}

		public static bool operator !=(Angle value1, Angle value2)
		{
			
			return !(value1 == value2);
		}

		public static Angle operator +(Angle value1, Angle value2)
		{
			return new Angle(value1._angle + value2._angle);
		}

		public static Angle operator -(Angle value1, Angle value2)
		{
			return new Angle(value1._angle - value2._angle);
		}

		public static Angle operator -(Angle a)
		{
			return new Angle(-a.Degrees);
		}

		public static Angle operator *(Angle a, double factor)
		{
			return new Angle(a.Degrees * factor);
		}

		public static Angle operator *(double factor, Angle a)
		{
			return (a * factor);
		}

		public Angle Gap(Angle ang)
		{
			Angle minimum;

			minimum= Min(this, ang);
			return (new Angle(Max(this, ang)._angle - minimum._angle)).ToPositive;
		}

		public Angle GapTo(Angle ang)
		{
			return new Angle(ang._angle - _angle).ToPositive;
		}

		public Angle GapTo(Angle ang, bool fullCircle)
		{
			if (fullCircle && (this == ang))
				return Angle.A360;
			return new Angle(ang._angle - _angle).ToPositive;
		}

		public Angle GapDirectionIndependent(Angle ang)
		{
			Angle a0;
			Angle a1;
			Angle a2;
			Angle a3;

			a0 = Gap(ang);
			a1 = Gap(ang.Reverse);
			a2= Reverse.Gap(ang);
			a3= Reverse.Gap(ang.Reverse);

			return (Min(Min(a0, a1), Min(a2, a3)));
		}

		public static double CoDirectionality(Angle a1, Angle a2)
		{
			return a1.Gap(a2).Cos;
		}

		public static Angle Min(Angle ang1, Angle ang2)
		{
			Angle diff = (ang1 - ang2).ToPositive;
			if (diff == Angle.A180)
			{
				return (Math.Abs(ang1.Degrees) < Math.Abs(ang2.Degrees)) ? ang1 : ang2;
			}
			return ((diff.Degrees > 180.0) ? ang1 : ang2);
		}

		public static Angle Max(Angle ang1, Angle ang2)
		{
			Angle diff = (ang1 - ang2).ToPositive;
			if (diff == Angle.A180)
			{
				return (Math.Abs(ang1.Degrees) > Math.Abs(ang2.Degrees)) ? ang1 : ang2;
			}
			return 	((diff.Degrees > 180.0) ? ang2 : ang1);
		}

		public override string ToString()
		{
			return String.Format("Angle[{0}deg]", Degrees);
		}

		public Quadrant GetQuadrant()
		{
			var deg= ToPositive.Degrees;

			if (deg < 90.0)
				return Quadrant.Q1;
			else if (deg < 180.0)
				return Quadrant.Q2;
			else if (deg < 270.0)
				return Quadrant.Q3;
			else
				return Quadrant.Q4;
		}

		public Quadrant GetQuadrant(Angle tolerance)
		{
			Double angle= ToPositive.Degrees;
			Double tolx = tolerance.Degrees;

			if (RenviNix.Geometry.Tolerance.IsNearZero(angle, tolx) || (RenviNix.Geometry.Tolerance.CompareDouble(angle, 360.0, tolx) == 0))
				return Quadrant.A0;
			else if (RenviNix.Geometry.Tolerance.CompareDouble(angle, 90.0, tolx) == 0)
				return Quadrant.A90;
			else if (RenviNix.Geometry.Tolerance.CompareDouble(angle, 180.0, tolx) == 0)
				return Quadrant.A180;
			else if (RenviNix.Geometry.Tolerance.CompareDouble(angle, 270.0, tolx) == 0)
				return Quadrant.A270;
			else
				return GetQuadrant();
		}

		public bool IsEast()
		{
			return Cos > ZeroLimit;
		}

		public bool IsEast(Angle tolerance)
		{
#if DEBUG
			Debug.Assert(tolerance.GetQuadrant() == Quadrant.Q1);
#endif
			return Cos > - tolerance.Sin;
		}

		public bool IsWest()
		{
			return Cos < - ZeroLimit;
		}

		public bool IsWest(Angle tolerance)
		{
#if DEBUG
			Debug.Assert(tolerance.GetQuadrant() == Quadrant.Q1);
#endif
			return Cos < tolerance.Sin;
		}

		public bool IsNorth()
		{
			return Sin > ZeroLimit;
		}

		public bool IsNorth(Angle tolerance)
		{
#if DEBUG
			Debug.Assert(tolerance.GetQuadrant() == Quadrant.Q1);
#endif
			return Sin > - tolerance.Sin;
		}

		public bool IsSouth()
		{
			return Sin < - ZeroLimit;
		}

		public bool IsSouth(Angle tolerance)
		{
#if DEBUG
			Debug.Assert(tolerance.GetQuadrant() == Quadrant.Q1);
#endif
			return Sin < tolerance.Sin;
		}

		/// <summary>
		/// Swaps the contents of this instance with the contents of the supplied argument.
		/// </summary>
		public void Swap(ref Angle ang)
		{
			Angle temp;

			temp = ang;
			ang = this;
			this = temp;
		}

        public Angle ReadingAngle
        {
            get
            {
                Angle tol= new Angle(0.1);
                if (IsVertical(tol))
                    return Angle.A90;

                return IsWest() ? Reverse : this;
            }
        }

        #region IEquatable<Angle> Members

        public bool Equals(Angle other)
        {
            return this == other;
        }

        #endregion
    }
}
