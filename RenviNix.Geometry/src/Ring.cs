using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RenviNix.Geometry
{
	///<summary>
	///A ring is a boundary either in 3-space.
	///</summary>
	[Guid("A0545809-E5C7-4fb0-AC38-C53A1B956508"), TypeConverter(typeof(ExpandableObjectConverter))]
	public class Ring
	{
		#region Member variables and properties

		#region IsVoid

		bool _IsVoid;

		///<summary>
		///Property to specify whether the ring defines the boundary of a solid or void shape.
		///</summary>
		public bool IsVoid
		{
			get { return _IsVoid; }
			set { _IsVoid = value; }
		}
		#endregion

		#region Vertices

		Point3dCollection _Vertices = new Point3dCollection();

		///<summary>
		///Property to specify the vertices of the boundary.
		///</summary>
		public Point3dCollection Vertices
		{
			get { return _Vertices; }			
			set
			{
				// Assigning the same collection again is a no-op, and a null value is ignored, so
				// Vertices never becomes null.
				if(!ReferenceEquals(_Vertices, value))
				{
					if(value != null)
					{
						_Vertices = value;
					}
				}
			}
		}
		#endregion
		#endregion

		#region Constructors

		///<summary>
		///Create a Ring in the XY plane.
		///</summary>
		public Ring()
		{
		}

		///<summary>
		///Create a Ring in the XY plane identical to the given Ring.
		///</summary>
		public Ring(Ring ring)
		{
			if(ring == null)
				throw new ArgumentNullException("ring");

			IsVoid = ring.IsVoid;

			// Points are copied one by one into this ring's own collection, so the copy never
			// shares a collection with the source ring.
			foreach(Point3d p in ring._Vertices)
				_Vertices.Add(p);
		}

		///<summary>
		///Create a Ring in the XY plane identical to the given facet.
		///</summary>
		public Ring(Facet facet)
		{
			if(facet == null)
				throw new ArgumentNullException("facet");

			IsVoid = false; // facets always have void = false
			foreach(Point3d p in facet.Vertices)
			{
				_Vertices.Add((p));
			}
		}
		#endregion

		#region Methods

		#region Segment

		///<summary>
		///Get the geometry of a defined segment of the boundary.
		///</summary>
		///<exception cref="ArgumentOutOfRangeException">--- If segment number is outside of the range of number of segments. ---</exception>
		public LineSeg3d Segment(int segmentNumber)
		{
			if(segmentNumber < 0 || segmentNumber >= SegmentCount())
				throw new ArgumentOutOfRangeException("segmentNumber", segmentNumber, Resource.SegmentNumOutOfRange);

			// The last segment wraps around to vertex 0. With 4 vertices, segment 3 runs from
			// vertex 3 back to vertex 0, so the ring closes without a repeated point.
			int pointNumber1 = segmentNumber;
			int pointNumber2 = segmentNumber + 1;
			if(pointNumber2 == SegmentCount())
				pointNumber2 = 0;

			return new LineSeg3d(_Vertices[pointNumber1], _Vertices[pointNumber2]);
		}
		#endregion

		#region SegmentCount

		///<summary>
		///Get the number of segments in the ring. This is also equal to the number
		///of points added (assuming the ring isn't closed, in which case the last
		///point should be identical to the first).
		///</summary>
		public int SegmentCount()
		{
			// Vertices are stored without a closing duplicate, so the segment count equals the
			// vertex count.
			return _Vertices.Count;
		}
		#endregion

		#region AddPoints3D
		///<exception cref="ArgumentNullException">--- if points is null ---</exception>
		///<exception cref="InvalidCastException">--- if points includes a non-Point object ---</exception>
		public void AddPoints3D(IEnumerable points)
		{
			if (points == null) 
				throw new ArgumentNullException("points");

			try
			{
				foreach(Point3d p in points)
				{
					// A point equal to the one just added is skipped, so zero-length segments are
					// not created from consecutive duplicates.
					if (_Vertices.Count > 0) 
					{
						Point3d previous = _Vertices[_Vertices.Count - 1];
						if (p != previous) 
							_Vertices.Add(p);
					}
					else
					{
						_Vertices.Add(p);
					}
				}
			}
			catch(InvalidCastException)
			{
				// The cast fails in the middle of the loop, so points added before the bad entry
				// stay in the ring.
				throw new InvalidCastException(Resource.EntriesNotPoint3D);
			}

			// A closing point that repeats the first vertex is dropped, keeping the rule that the
			// ring is stored open.
			if ((_Vertices.Count > 1) 
			&& (_Vertices[0] == _Vertices[_Vertices.Count - 1])) 
				_Vertices.RemoveAt(_Vertices.Count - 1);
		}

		///<exception cref="ArgumentNullException">--- if points is null ---</exception>
		///<exception cref="InvalidCastException">--- if points includes a non-Point object ---</exception>
		public void AddSegmentsFrom(ArrayList points)
		{
			AddPoints(points);
		}
		#endregion
		#region AddVertices
		///<exception cref="ArgumentNullException">--- if points is null ---</exception>
		///<exception cref="InvalidCastException">--- if points includes a non-Point object ---</exception>
		public void AddVertices(params Point3d[] points)
		{
			AddPoints(points);
		}
		#endregion

		#region RemoveAllSegments

		public void RemoveAllSegments()
		{
			_Vertices.Clear();
		}
		#endregion

		#region IsRingConsistentlyOriented

		///<summary>
		///Returns true if right handed and container (or 2 nested rings), 
		///or if left handed and void
		///</summary>
		public bool IsRingConsistentlyOriented()
		{
			if(!IsRingInXYPlane())
				throw new InvalidOperationException(Resource.OrientRingNotInPlane);

			// Fewer than 3 vertices enclose no area, so any orientation is accepted.
			if(SegmentCount() < 3)
				return true;

			double area = Area();

			// A negative shoelace area means clockwise order, which this code treats as right
			// handed. A container is consistent when it is not right handed, and a void when it
			// is.
			bool isRightHanded = (area < 0);
			return (isRightHanded == IsVoid);
		}
		#endregion

		#region ConsistentlyOrientRing

		///<summary>
		///Right handed is container (or 2 nested rings)
		///Left handed is void
		///</summary>
		///<exception cref="InvalidOperationException">--- this operation isn't supported on rings in
		///planes other than the XY plane ---</exception>
		public void ConsistentlyOrientRing()
		{
			if(!IsRingInXYPlane())
				throw new InvalidOperationException(Resource.OrientRingNotInPlane);

			if(SegmentCount() < 3)
				return;

			if(IsRingConsistentlyOriented() == false)
			{
				Point3dCollection newVertices = new Point3dCollection();

				// This walks backwards starting from vertex 1. For vertices 0,1,2,3 it yields
				// 1,0,3,2, so the order is reversed while each segment keeps its start or end on
				// the same points.
				int endIndex = 2;
				for(int i=0; i < _Vertices.Count; i++)
				{
					newVertices.Add(_Vertices[--endIndex]);
					if(endIndex == 0)
						endIndex	= _Vertices.Count;
				}

				// The collection is replaced rather than reversed in place, so anyone holding the
				// old Vertices collection keeps the old order.
				_Vertices = newVertices;
			}
		}
		#endregion


		#region Extent

		///<summary>
		///Return the smallest line segment orthogonal to the axes and bounding
		///the ring. The first point will have the lesser (X,Y,Z), and the end
		///point will have the greater (X,Y,Z).
		///</summary>
		public LineSeg3d Extent()
		{
			return _Vertices.Extent();
		}
		#endregion


		#region Area

		///<summary>
		///Signed area of the ring in the XY plane, computed from its vertices.
		///</summary>
		///<exception cref="InvalidOperationException">--- if ring isn't in XY plane. ---</exception>
		public double Area()
		{
			if (!IsRingInXYPlane())
				throw new InvalidOperationException(Resource.RingNotInPlane);

			double area = 0.0;
			for (int i = 0; i < SegmentCount(); i++) 
			{
				LineSeg3d segment = Segment(i);
				// Shoelace term. The unit square (0,0),(1,0),(1,1),(0,1) gives +1, and the same
				// square listed clockwise gives -1.
				area = area + 0.5 * (segment.Start.X * segment.End.Y -
					segment.End.X * segment.Start.Y);
			}

			return area;
		}

		///<summary>
		///Take the 3D area of the ring. This fails for non-coplanar points.
		///</summary>		
		///<exception cref="InvalidOperationException">--- if the vertices aren't coplanar. ---</exception>
		public double Area3D()
		{
			if (!_Vertices.AreCoPlanar()) 
				throw new InvalidOperationException(Resource.PointOnRingNotInPlane);

			double area = 0.0;
			if (Vertices.Count > 2) 
			{
				int i = 0;
				Vector3d axis1Unit;
				// This finds the first segment with nonzero length to use as the first in-plane
				// axis. If every segment is degenerate, the area is 0.
				do
				{
					if (i == Vertices.Count)
					{
						return 0.0;
					}
					else
					{
						axis1Unit = new Vector3d(Segment(i).Start, Segment(i).End);
					}
					i++;
				} while (axis1Unit.IsZeroLength());
				axis1Unit.Normalize();

				Vector3d axis2Unit;
				// The second axis must be nonzero and not parallel to the first, otherwise the
				// plane is undefined. If the points are collinear, the area is 0.
				do 
				{
					if (i == Vertices.Count)
					{
						return 0.0;
					}
					else
					{
						axis2Unit = new Vector3d(Segment(i).Start, Segment(i).End);
					}
					i++;
				} while (axis2Unit.IsZeroLength() || axis1Unit.IsParallelTo(axis2Unit));
				axis2Unit.Normalize();
				Vector3d axis3Unit = axis1Unit.CrossProduct(axis2Unit);
				axis3Unit.Normalize();

				// The first axis is rebuilt from the other two so the three axes are orthonormal
				// before the frame transform is made.
				axis1Unit = axis2Unit.CrossProduct(axis3Unit);
				axis1Unit.Normalize();

				TransformationMatrix transform = new TransformationMatrix(Vertices[0], 
					axis1Unit, axis2Unit, axis3Unit);

				// The work is done on a copy so this ring's vertices are not moved into the local
				// plane frame.
				Ring newRing = new Ring(this);

				// The inverse maps the ring into the local frame, where Z is constant, so Area can
				// use the XY formula. The sign depends on the chosen axes, not on orientation in
				// space.
				newRing.TransformBy(transform.Inverse());

				area = newRing.Area();
			}
			return area;
		}

		#endregion

		#region TransformBy

		///<exception cref="InvalidOperationException">--- if transformation fails ---</exception>
		public void TransformBy(TransformationMatrix transform)
		{
			_Vertices.TransformBy(transform);
		}
		#endregion

		#region TranslateBy

		public void TranslateBy(Vector3d translate)
		{
			_Vertices.TranslateBy(translate);
		}
		#endregion


		#region IsPointInRing

		///<summary>
		///Determine whether a Point is inside the Ring. If the Point is on the
		///Ring, false is returned. If the Point is outside the Ring, false is
		///returned.
		///</summary>
		///<exception cref="InvalidOperationException">--- if ring isn't in XY plane. ---</exception>
		public bool IsPointInRing(Point3d point)
		{
			if (!IsRingInXYPlane())
				throw new InvalidOperationException(Resource.PointInRingNotInPlane);

			// Points on the boundary are reported as outside.
			if (IsPointOnRing(point))
				return false;

			// Even-odd rule: this counts crossings of a +X ray to the right of the point. An odd
			// count means inside.
			Line3d ray = new Line3d(point, Vector3d.XAxis);
			ArrayList intersectionList = IntersectWith(ray);

			// IntersectWith returns null rather than an empty list when there are no
			// intersections.
			if (intersectionList == null)
				return false;

			int count = 0;
			foreach(Point3d intersection in intersectionList)
			{
				if(intersection.X > point.X)
				   count++;
			}

			return ((count % 2) == 1);
		}

		///<summary>
		///Determine if a Point intersects the boundary of the specified Ring.
		///</summary>
		///<exception cref="InvalidOperationException">--- if the vertices aren't coplanar. ---</exception>
		public bool IsPointOnRing(Point3d point)
		{
			if(!_Vertices.AreCoPlanar())
				throw new InvalidOperationException(Resource.PointOnRingNotInPlane);

			for (int i = 0; i < SegmentCount(); i++) 
			{
				LineSeg3d line = Segment(i);
				if (line.IsOn(point))
					return true;
			}
			return false;
		}
		#endregion


		///<summary>
		///Returns the index of the first segment the point lies on, or -1.
		///</summary>
		public int SegmentForPoint(Point3d point)
		{
			for(int i = 0; i < SegmentCount(); i++)
			{
				LineSeg3d line = Segment(i);
				if(line.IsOn(point))
					return i;
			}
			return -1;
		}

		///<summary>
		///Return a list of Points at which a Line intersects the specified
		///Ring. If there are no intersections, null is returned.
		///</summary>
		///<exception cref="ArgumentNullException">--- if line is null ---</exception>
		///<exception cref="ArgumentException">--- if line is zero length ---</exception>
		///<exception cref="InvalidOperationException">--- if the vertices aren't coplanar. ---</exception>
		public ArrayList IntersectWith(LinearEntity3d line)
		{
			if (line == null)
				throw new ArgumentNullException("line");

			if (line.Direction().IsZeroLength())
				throw new ArgumentException(Resource.WidthWithUndefinedLine, "line");

			if(!_Vertices.AreCoPlanar())
				throw new InvalidOperationException(Resource.PointOnRingNotInPlane);

			ArrayList points = new ArrayList();
			for (int i = 0; i < SegmentCount(); i++)
			{
				Point3d point;
				if(line.IntersectWith(Segment(i), out point))
				{
					// Duplicates are removed, so a ray passing through a shared vertex of two
					// segments counts once.
					if (!(points.Contains(point))) 
					{
						points.Add(point);
					}
				}
			}
			if (points.Count == 0)
				return null;
			else
				return points;
		}

		///<summary>
		///Returns an array of points and repeats the first point
		///at the end so the points are closed.
		///</summary>
		public Point3d[] Points()
		{
			// An empty ring gives null, not an empty array.
			if(_Vertices.Count == 0)
				return null;

			Point3d[] pointList = new Point3d[_Vertices.Count + 1];
			for (int i = 0; i < _Vertices.Count; i++) 
				pointList[i] = _Vertices[i];
			
			pointList[_Vertices.Count] = _Vertices[0];
			return pointList;
		}

		#region IsRingInXYPlane

		public bool IsRingInXYPlane()
		{
			// Only consecutive Z values are compared within tolerance, so small drift can build up
			// across many vertices. A ring with 0 or 1 vertices counts as in the plane.
			for(int i = 0; i < _Vertices.Count - 1; i++)
			{
				if((Tolerance.Compare(_Vertices[i].Z, _Vertices[i+1].Z) != 0))
				{
					return false;
				}
			}
			return true;
		}
		#endregion


		#region AreSameRing

		public bool AreSameRing(Ring otherRing)
		{
			if(otherRing == null)
				return false;

			if(_IsVoid != otherRing._IsVoid)
				return false;

			if(_Vertices.Count != otherRing._Vertices.Count)
				return false;

			// The order and starting vertex must match exactly. The same loop started at a
			// different vertex, or listed in reverse, is not treated as the same ring.
			for(int i=0; i < _Vertices.Count; i++)
			{
				if(_Vertices[i] != otherRing._Vertices[i])
					return false;
			}

			return true;
		}
		#endregion


		#region IsSelfIntersecting

		///<summary>
		///Determines, using the external geometry algorithms, whether the ring intersects itself.
		///</summary>
		///<exception cref="InvalidOperationException">--- if no external algorithms are provided
		///or the ring isn't in the XY plane. ---</exception>
		public bool IsSelfIntersecting
		{
			get
			{
				if(ExternalGeometry.Algorithms == null)
				{
					throw new InvalidOperationException("No external geometry algorthims provided");
				}

				if(!IsRingInXYPlane())
				{
					throw new InvalidOperationException("Ring must be in the XY plane");
				}

				return ExternalGeometry.Algorithms.IsSelfIntersecting(this);
			}
		}
		#endregion


		#region AddPoints2D

		///<exception cref="ArgumentNullException">--- if points is null ---</exception>
		///<exception cref="InvalidCastException">--- if points includes a non-Point object ---</exception>
		public void AddPoints2D(IEnumerable points)
		{
			if (points == null) 
				throw new ArgumentNullException("points");

			try
			{
				foreach(Point2d p in points)
				{
					Point3d p3 = new Point3d(p);
					if (_Vertices.Count > 0) 
					{
						Point3d previous = _Vertices[_Vertices.Count - 1];
						if (p3 != previous) 
							_Vertices.Add(p3);
					}
					else
					{
						_Vertices.Add(p3);
					}
				}
			}
			catch(InvalidCastException)
			{
				throw new InvalidCastException(Resource.EntriesNotPoint3D);
			}

			if ((_Vertices.Count > 1) 
			&& (_Vertices[0] == _Vertices[_Vertices.Count - 1])) 
				_Vertices.RemoveAt(_Vertices.Count - 1);
		}
		#endregion

		#region AddPoints
		///<exception cref="ArgumentNullException">--- if points is null ---</exception>
		///<exception cref="InvalidCastException">--- if points includes a non-Point object ---</exception>
		public void AddPoints(IEnumerable points)
		{
			if (points == null) 
				throw new ArgumentNullException("points");

			// An empty sequence adds nothing. The first element alone decides whether the 2D or 3D
			// path handles every item.
			IEnumerator enumerator = points.GetEnumerator();

			//assume that if the first element is a Point2d then they all should be
			if(enumerator.MoveNext())
			{
				if(enumerator.Current is Point2d)
					AddPoints2D(points);
				else
					AddPoints3D(points);
			}
		}
		#endregion


		#region Points2D

		public PointList2d Points2d()
		{
			PointList2d points = new PointList2d();
			foreach(Point3d point in Vertices)
			{
				points.Add(new Point2d(point));
			}
			return points;
		}
		#endregion


		#region RemoveRedundantPoints

		public void RemoveRedundantPoints()
		{
			// Duplicates are removed first so that zero-length segments do not get in the way of
			// the collinearity check.
			Vertices.RemoveAdjacentDuplicatePoints();
			Vertices.RemoveAdjacentColinearPoints();
		}
		#endregion

		#region IsPointOnRing3D

		///<summary>
		///Determine whether a Point is inside the Ring in the plane loosely defined by
		///the vertices of the ring. If the Point is on the
		///Ring, or the vetices are co-linear, false is returned.
		///If the Point is outside the Ring, false is
		///returned.
		///</summary>
		///<exception cref="InvalidOperationException">--- if the vertices aren't coplanar. ---</exception>
		public bool IsPointInRing3D(Point3d point)
		{
			if(!Vertices.AreCoPlanar())
				throw new InvalidOperationException(Resource.PointInRingNotInPlane);

			if (IsPointOnRing(point))
				return false;

			if (Vertices.Count < 3)
			{
				return false;
			}

            // The ray direction is taken from vertex 0 to the first distinct vertex, so it lies in
            // the ring's plane.
            Vector3d direction = Vertices[1] - Vertices[0];
            
            int v = 2;

            while(direction.IsZeroLength()
                && v < Vertices.Count)
            {
                direction = Vertices[v] - Vertices[0];
                v++;
            }

            if(direction.IsZeroLength())
            {
                return false;
            }
			Line3d ray = new Line3d(point, direction);
			ArrayList intersectionList = IntersectWith(ray);

			if (intersectionList == null)
				return false;

            direction.Normalize();

            int count = 0;

            foreach(Point3d intersection in intersectionList)
            {
                // The "beyond the point" test uses the first axis along which the ray has a
                // nonzero component, so the parity count works for planes parallel to any axis.
                if(!Tolerance.IsNearZeroSquared(direction.X))
                {
                    if(Tolerance.CompareDouble(intersection.X, point.X, Tolerance.ComparisonTolerance) > 0)
                        count++;
                }
                else if(!Tolerance.IsNearZeroSquared(direction.Y))
                {
                    if(Tolerance.CompareDouble(intersection.Y, point.Y, Tolerance.ComparisonTolerance) > 0)
                        count++;
                }
                else if(Tolerance.CompareDouble(intersection.Z, point.Z, Tolerance.ComparisonTolerance) > 0)
                {
                    count++;
                }
            }

			return ((count % 2) == 1);
		}
		#endregion
		#endregion
	}

	#region ExternalGeometry

	public static class ExternalGeometry
	{
		/// <summary>
		/// Provides external algorithms to support Ring and Profile classes.
		/// </summary>
		public static IExternalGeometry Algorithms;
	}
	#endregion

	#region Facet Enums

	public enum FacetType
	{
		Top,
		Bottom,
		Front,
		Back,
		EndCut,
		Plate,
		Area,
		PosiWeb,
		Osb,
		/// <summary>
		/// Members are compared by their position in the list, so the placeholder entries keep the
		/// following values fixed. Do not reorder them or remove any.
		/// </summary>
		DoNotUse1,
		ByOthers,
		DoNotUse2,
		DoNotUse3
	}
	#endregion
	#region FacetCollection Enums

	///<summary>
	///Defines the types of FacetCollections
	///</summary>
	public enum FacetCollectionType
	{
		// Do not use 
		DoNotUse1,
		TimberMember,
		Plate,
		PosiWeb_PS8,
		PosiWeb_PS9N,
		PosiWeb_PS10N,
		PosiWeb_PS12,
		PosiWeb_PS16N,
		PosiWeb_PS14N,
		OsbMember,
		DoNotUse2,
		DoNotUse3,
		ByOthers,
		DoNotUse4,
		DoNotUse5,
		PosiWeb_PS12N
	}
	#endregion

	#region IExternalGeometry Interface
	public interface IExternalGeometry
	{
		#region OrthoProject
		Vector3d OrthoProject(Vector3d vector, Vector3d planeNormal);
		#endregion

		#region IsSelfIntersecting
		bool IsSelfIntersecting(Ring ring);

		bool IsSelfIntersecting(Profile profile);
		#endregion

		#region IntersectWith
		Profile IntersectWith(Profile lhs, Profile rhs);
		#endregion

		#region SubtractProfile
		Profile SubtractProfile(Profile lhs, Profile rhs);
		#endregion

		#region UnionWith
		Profile UnionWith(Profile lhs, Profile rhs);
		#endregion
	}
	#endregion
}
