using System;
using RenviNix.Geometry;
using RenviNix.Geometry.Trigonometry;
using Xunit;

namespace Enterprise.Tests.RenviNixGeometry
{
	public class GeometryTests
	{
		static Point3d P(double x, double y, double z = 0) => new Point3d(x, y, z);

		[Fact]
		public void LinesFindClosestPointDistanceIntersectionAndRelations()
		{
			var line = new Line3d(P(0, 0), P(10, 0));
			Assert.Equal(P(4, 0), line.ClosestPointTo(P(4, 3)));
			Assert.Equal(2.0, line.DistanceTo(new Line3d(P(0, 0, 2), Vector3d.YAxis)), 6);
			Point3d hit;
			Assert.True(line.IntersectWith(new Line3d(P(2, -1), Vector3d.YAxis), out hit));
			Assert.Equal(P(2, 0), hit);
			Assert.True(line.IsParallelTo(new Line3d(P(0, 1), new Vector3d(-3, 0, 0))));
			Assert.True(line.IsPerpendicularTo(Line3d.ZAxis));
			Assert.True(line.IsColinearWith(Line3d.XAxis));
			Assert.Equal(2.0, new LineSeg3d(P(0, 0), P(1, 0)).DistanceTo(new LineSeg3d(P(3, 0), P(5, 0))), 6);
			Assert.False(new LineSeg3d(P(0, 0), P(0, 5)).IntersectWith(new LineSeg3d(P(2, 0), P(3, 0)), out hit));

			var line2d = new Line2d(new Point2d(0, 0), new Point2d(2, 2));
			Point2d cross;
			Assert.True(line2d.IntersectWith(new Line2d(new Point2d(0, 4), new Vector2d(1, -1)), out cross));
			Assert.Equal(new Point2d(2, 2), cross);
			Assert.Equal(Math.Sqrt(2), line2d.DistanceTo(new Point2d(2, 0)), 6);
		}

		[Theory] // segment to segment: parallel apart, end to inside, end to end
		[InlineData(0, 0, 1, 0, 3, 1, 5, 1, 2.2360680)]
		[InlineData(0, 0, 1, 0, 3, -1, 3, 1, 2.0)]
		[InlineData(0, 0, 1, 0, 2, 1, 3, 3, 1.4142136)]
		public void SegmentsMeasureFromTheirEnds(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, double expected)
		{
			var points = new PointList2d { new Point2d(x1, y1), new Point2d(x2, y2), new Point2d(x3, y3), new Point2d(x4, y4) };
			var segments = points.Segments;
			Assert.Equal(expected, segments[0].DistanceTo(segments[2]), 6);
			Assert.Equal(expected, segments[2].DistanceTo(segments[0]), 6);
		}

		[Fact]
		public void PlanesIntersectProjectAndTransform()
		{
			var plane = new Plane(P(0, 0, 5), Vector3d.ZAxis);
			Point3d hit;
			Assert.True(plane.IntersectWith(new Line3d(P(1, 2), Vector3d.ZAxis), out hit));
			Assert.Equal(P(1, 2, 5), hit);
			Assert.True(new Plane(0, 0, 1, -5).IntersectWith(new Line3d(P(1, 2), Vector3d.ZAxis), out hit));
			Assert.Equal(P(1, 2, 5), hit);
			Line3d cut;
			Assert.True(Plane.Intersect(plane, Plane.XZPlane, out cut));
			Assert.True(cut.IsColinearWith(new Line3d(P(0, 0, 5), Vector3d.XAxis)));
			Point3d corner;
			Assert.True(Plane.Intersect(plane, Plane.XZPlane, Plane.YZPlane, out corner));
			Assert.Equal(P(0, 0, 5), corner);
			Point3d[] projected;
			Assert.True(plane.projectPoints(new[] { P(1, 1), P(2, 0) }, new Vector3d(1, 0, 1), out projected));
			Assert.Equal(new[] { P(6, 1, 5), P(7, 0, 5) }, projected);

			var pt = P(1, 0);
			pt.TransformBy(TransformationMatrix.Rotation(Math.PI / 2, Vector3d.ZAxis, P(1, 1)));
			Assert.Equal(P(2, 1), pt);
			pt.TransformBy(TransformationMatrix.Mirroring(plane));
			Assert.Equal(P(2, 1, 10), pt);
			var move = TransformationMatrix.Translation(new Vector3d(1, 2, 3)) * TransformationMatrix.RotationAboutXAxis(0.3);
			pt.TransformBy(move);
			pt.TransformBy(move.Inverse());
			Assert.Equal(P(2, 1, 10), pt);
		}

		[Fact]
		public void SingularMatrixHasNoInverse()
		{
			Assert.Null(TransformationMatrix.FlattenToXYPlane.Inverse());
		}

		[Fact]
		public void PolygonsGiveAreaContainmentOrientationAndSections()
		{
			var ring = new Ring();
			ring.AddVertices(P(0, 0), P(4, 0), P(4, 3), P(0, 3), P(0, 0));
			Assert.Equal(4, ring.SegmentCount());
			Assert.Equal(12.0, ring.Area(), 6);
			Assert.True(ring.IsPointInRing(P(1, 1)));
			Assert.False(ring.IsPointInRing(P(5, 1)));
			Assert.False(ring.IsPointInRing(P(4, 1)));
			ring.IsVoid = true;
			ring.ConsistentlyOrientRing();
			Assert.Equal(-12.0, ring.Area(), 6);
			Assert.Equal(new Point3dCollection { P(0, 0), P(4, 0), P(4, 3) }.Normal, Vector3d.ZAxis);
			var diamond = new Ring();
			diamond.AddVertices(P(0, 0), P(4, -4), P(8, 0), P(4, 4));
			Assert.True(diamond.IsPointInRing3D(P(4, 0)));

			var bowTie = new Facet { Vertices = new Point3dCollection { P(0, 0), P(2, 2), P(2, 0), P(0, 2) } };
			Assert.Equal(2, bowTie.MakeNonSelfIntersecting(P(0, 0), Vector3d.ZAxis).Count);
			var closedByACrossing = new Facet { Vertices = new Point3dCollection { P(2, 2), P(2, 0), P(0, 2), P(0, 0) } };
			Assert.Equal(2, closedByACrossing.MakeNonSelfIntersecting(P(0, 0), Vector3d.ZAxis).Count);

			var polyline = new Polyline();
			Assert.True(polyline.AddSection(new LineSeg3d(P(0, 0), P(1, 0))));
			Assert.True(polyline.AddSection(new Arc(P(1, 0), P(2, 1), P(3, 0))));
			Assert.True(polyline.EndsWithArc);
			Assert.Equal(P(2, 1), polyline.GetArc(1).MidPoint);
			Assert.Throws<InvalidOperationException>(() => polyline.AddSection(new LineSeg3d(P(9, 9), P(9, 8))));

			Circle circle = Circle.CircleFrom3Points(new Point2d(5, 1), new Point2d(3, 3), new Point2d(1, 1));
			Assert.Equal(P(3, 1), circle.Centre);
			Assert.Equal(2.0, circle.Radius, 6);
			Assert.Equal(new Interval(1, 2), new Interval(0, 2).IntersectWith(new Interval(3, 1), 0.0));
			Assert.Equal(135.0, new Point2d(1, 1).AngleTo(new Point2d(0, 2)).Degrees, 6);
		}

		[Theory] // the plane of the three points: z = 0, vertical
		[InlineData(1, 0, 0, 0, 1, 0, -1, 0, 0, 0, 0, 0, 1)]
		[InlineData(2, 3, 1, 1, 3, 2, 0, 3, 1, 1, 3, 1, 1)]
		public void CircleFrom3PointsWorksInAnyPlane(double x1, double y1, double z1, double x2, double y2, double z2,
			double x3, double y3, double z3, double cx, double cy, double cz, double radius)
		{
			Circle circle = Circle.CircleFrom3Points(P(x1, y1, z1), P(x2, y2, z2), P(x3, y3, z3));
			Assert.Equal(P(cx, cy, cz), circle.Centre);
			Assert.Equal(radius, circle.Radius, 6);
		}

		[Fact]
		public void SegmentExtentBoundsUnorderedFirstSegment()
		{
			var segments = new LineSeg3dCollection(new[] { P(4, 3), P(0, 0), P(1, 1), P(2, 2) });
			segments.RemoveAt(1);
			LineSeg3d extent = segments.Extent();
			Assert.Equal(P(0, 0), extent.Start);
			Assert.Equal(P(4, 3), extent.End);
		}

		[Fact]
		public void RoundingGoesHalfAwayFromZeroBeyondTheIntRange()
		{
			Assert.Equal(1000000.25m, Tolerance.Rounding(1000000.25, 4));
			Assert.Equal(-1.3m, Tolerance.Rounding(-1.25, 1));
		}

		[Fact]
		public void ErrorPathsReadTheirResourceStrings()
		{
			Assert.Equal("Line and vector are not defined", Assert.Throws<InvalidOperationException>(
				() => new Line3d(P(1, 1), P(1, 1)).ClosestPointTo(P(0, 0))).Message);
			Assert.Equal("Three points form a straight line", Assert.Throws<InvalidOperationException>(
				() => new Plane(P(0, 0), P(1, 1), P(2, 2))).Message);
			Assert.StartsWith("Row must be 0, 1 or 2", Assert.Throws<ArgumentOutOfRangeException>(
				() => new TransformationMatrix()[4, 0]).Message);
			Assert.StartsWith("Section number is out of range", Assert.Throws<ArgumentOutOfRangeException>(
				() => new Ring().Segment(0)).Message);
			Assert.StartsWith("Rotation not defined", Assert.Throws<ArgumentException>(
				() => TransformationMatrix.Rotation(1.0, new Vector3d(), P(0, 0))).Message);
		}
	}
}
