using System;
using System.Runtime.InteropServices;

using RenviNix.Geometry.Trigonometry;

namespace RenviNix.Geometry
{
	/// <summary>
	/// Represents a 3 dimensional circle
	/// </summary>
    [Guid("B3C21F00-BFE5-49d9-A5ED-4F7B939A6E8A")]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class Circle
	{
		#region Private Member Variables
		private Point3d _centre;
		private Point3d _normal;
		private double _radius;
		#endregion
		#region Constructors
		public Circle(Point2d centre, double radius)
		{
			_centre = new Point3d(centre);
			_radius = radius;
			_normal = new Point3d(centre.X, centre.Y, _centre.Z + radius);
		}
		public Circle(Point3d centre, Point3d normal, double radius)
		{
			_centre = new Point3d(centre);
			_normal = new Point3d(normal);
			_radius = radius;
		}
		/// <summary>
		/// Point3d is a struct, so the new circle gets its own copies of the centre and normal, not
		/// shared references.
		/// </summary>
		public Circle(Circle circle)
		{
			_centre = circle._centre;
			_normal = circle._normal;
			_radius = circle._radius;
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Point3d is a struct, so this getter returns a copy. Changing X on the returned value
		/// does not move the circle; assign a whole new point instead.
		/// </summary>
		public Point3d Centre
		{
			set { _centre = value; }
			get { return _centre; }
		}
		public Point3d Normal
		{
			set { _normal = value; }
			get { return _normal; }
		}
		public double Radius
		{
			set { _radius = value; }
			get { return _radius; }
		}
		public double Area
		{
			get { return System.Math.PI * _radius * _radius; }
		}
		public double Circumference
		{
			get { return 2 * System.Math.PI * _radius; }
		}
		public double Diameter
		{
			get { return 2 * _radius; }
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Any two coincident points throw before the angles are taken, because the angle from a
		/// point to itself is not defined.
		/// </summary>
		static public Circle CircleFrom3Points(Point2d p1, Point2d p2, Point2d p3)
		{
			if (p1.Equals(p2) || p2.Equals(p3) || p1.Equals(p3))
				throw new InvalidOperationException("3 distinct points required.");

			Angle AngleP1toP2 = p1.AngleTo(p2);
			Angle AngleP2toP3 = p2.AngleTo(p3);
			if (AngleP1toP2.IsParallel(AngleP2toP3))
				throw new InvalidOperationException("Points cannot be co-linear.");

			/// Need to determine the x and y of the centre, and the radius
			double k = p1.X * p1.X + p1.Y * p1.Y - p2.X * p2.X - p2.Y * p2.Y;
			// Together with k, these form l*cx + m*cy = k. That equation comes from the centre
			// being equally far from p1 and p2. Expanding |p1-c|^2 = |p2-c|^2 gives p1^2 - p2^2 =
			// 2(p1-p2).c.
			double l = 2 * (p1.X - p2.X);
			double m = 2 * (p1.Y - p2.Y);
			// n, o and p form the same kind of equation for p1 and p3, giving two linear equations
			// in the two centre coordinates.
			double n = p1.X * p1.X + p1.Y * p1.Y - p3.X * p3.X - p3.Y * p3.Y;
			double o = 2 * (p1.X - p3.X);
			double p = 2 * (p1.Y - p3.Y);

			// This is the determinant of the two equations. Near zero, they have no single
			// solution, so the method throws instead of dividing.
			double Denominator = m * o - p * l;
			if (System.Math.Abs(Denominator) < Tolerance.ComparisonTolerance)
				throw new InvalidOperationException("All points must lie on the perimeter.");

			double NumeratorY = k * o - n * l;
			double x = NumeratorY / Denominator;

			double y;
			// When l is near zero, the second equation is used so the division is not by a value
			// close to zero.
			if (System.Math.Abs(l) < Tolerance.ComparisonTolerance)
				y = (n - p * x) / o;
			else
				y = (k - m * x) / l;
			Point2d Centre = new Point2d(y, x);
			// The radius is the distance from p1 to the computed centre.
			double Radius = p1.DistanceTo(Centre);
			Circle NewCircle = new Circle(Centre, Radius);

			return NewCircle;
		}
		/// <summary>
		/// The points are moved into a frame of their own plane (origin p1, X towards p2, Z along
		/// the plane normal), where they lie in the XY plane, and solved in 2D. The resulting
		/// centre and normal are then moved back by the same frame.
		/// </summary>
		static public Circle CircleFrom3Points(Point3d p1, Point3d p2, Point3d p3)
		{
			if (p1.Equals(p2) || p2.Equals(p3) || p1.Equals(p3))
				throw new InvalidOperationException("3 distinct points required.");

			// The plane through the three points is built first so the 2D result can be mapped
			// back into it.
			Plane CirclePlane = new Plane(p1, p2, p3);
			Vector3d XDir = (p2 - p1).Normal();
			TransformationMatrix PlaneFrame = new TransformationMatrix(p1, XDir, CirclePlane.Normal.CrossProduct(XDir), CirclePlane.Normal);
			TransformationMatrix ToPlaneFrame = PlaneFrame.Inverse();
			/// Move the points into the XYPlane of the frame
			Point3d[] NewPoints = new Point3d[3]{p1, p2, p3};
			for (int i = 0; i < NewPoints.Length; i++)
				NewPoints[i].TransformBy(ToPlaneFrame);

			/// Create a new circle in the XYPlane
			Circle Circle2d = Circle.CircleFrom3Points(new Point2d(NewPoints[0]), new Point2d(NewPoints[1]), new Point2d(NewPoints[2]));
			Point3d[] NewPoints3d = new Point3d[2] { Circle2d.Centre, Circle2d.Normal };

			/// Move the new points back
			for (int i = 0; i < NewPoints3d.Length; i++)
				NewPoints3d[i].TransformBy(PlaneFrame);
			Circle FinalCircle = new Circle(NewPoints3d[0], NewPoints3d[1], Circle2d.Radius);
	
			return FinalCircle;
		}
		#endregion
	}
}
