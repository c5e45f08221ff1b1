using System;
using RenviNix.Geometry;

namespace Enterprise.Examples
{
	/// <summary>
	/// RenviNix.Geometry: lines, a plane and a transform, a ring and a circle, on points made here.
	/// </summary>
	public static class GeometryExample
	{
		public static int Run(string[] args)
		{
			var line = new Line3d(new Point3d(0, 0, 0), new Point3d(10, 0, 0));
			Point3d hit;
			line.IntersectWith(new Line3d(new Point3d(2, -1, 0), Vector3d.YAxis), out hit);
			Console.WriteLine("closest point to (4, 3, 0): " + line.ClosestPointTo(new Point3d(4, 3, 0)));
			Console.WriteLine("crossing with x = 2:        " + hit);

			var roof = new Plane(new Point3d(0, 0, 3), new Point3d(4, 0, 3), new Point3d(0, 2, 5));
			roof.IntersectWith(new Line3d(new Point3d(1, 1, 0), Vector3d.ZAxis), out hit);
			Console.WriteLine("roof plane over (1, 1):     " + hit);
			var corner = new Point3d(4, 0, 0);
			corner.TransformBy(TransformationMatrix.Rotation(Math.PI / 2, Vector3d.ZAxis, Point3d.Origin));
			Console.WriteLine("(4, 0, 0) turned 90 deg:    " + corner);

			var ring = new Ring();
			ring.AddVertices(new Point3d(0, 0, 0), new Point3d(4, 0, 0), new Point3d(4, 3, 0), new Point3d(0, 3, 0));
			Console.WriteLine("4 x 3 ring area:            " + ring.Area());
			Console.WriteLine("(1, 1) in ring:             " + ring.IsPointInRing(new Point3d(1, 1, 0)));
			Circle circle = Circle.CircleFrom3Points(new Point3d(2, 3, 1), new Point3d(1, 3, 2), new Point3d(0, 3, 1));
			Console.WriteLine("circle through 3 points:    centre " + circle.Centre + ", radius " + circle.Radius);
			return 0;
		}
	}
}
