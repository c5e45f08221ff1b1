/*
 * Holds a planar face as a type tag, a long-side start index and a vertex list, and splits a face
 * whose outline crosses itself into simple pieces. MakeNonSelfIntersecting maps the 3D vertices to
 * 2D points through a Plane and wraps them in the nested APolygon as a closed ring of ASegment
 * edges. APolygon then cuts that ring at each crossing, recursively. Each ASegment carries its
 * unit direction and a normalized ALine equation, which the crossing search uses to find where two
 * edges meet and how far along each edge that point lies. The resulting 2D loops are mapped back
 * through the same plane and origin into new facets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RenviNix.Geometry
{
    [Guid("E270FFC0-8A19-4990-8FDB-8C065C91DFFE")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Facet
    {
        private FacetType _FacetType;
        /// <summary>
        /// -1 is the default, and every facet built by MakeNonSelfIntersecting keeps it because
        /// those facets are created fresh and this value is not passed on.
        /// </summary>
        private int _StartPointOfLongSide = -1;
        /// <summary>
        /// Starts as an empty collection, and the Vertices setter never replaces it with null.
        /// </summary>
        private Point3dCollection _Vertices = new Point3dCollection();

        public Facet()
        {
        }

        /// <summary>
        /// Copies the type and long-side index and takes the vertices from
        /// Point3dCollection.CreateCopy instead of assigning the source's collection; a null source
        /// throws.
        /// </summary>
        public Facet(Facet facetCopy)
        {
            if (facetCopy == null) throw new ArgumentNullException(nameof(facetCopy));
            _FacetType = facetCopy._FacetType;
            _StartPointOfLongSide = facetCopy._StartPointOfLongSide;
            _Vertices = Point3dCollection.CreateCopy(facetCopy._Vertices);
        }

        public override string ToString()
        {
            // Shows only the type and the long-side index as "(type, index)"; the vertices are not
            // included.
            return string.Format("({0}, {1})", _FacetType.ToString(), _StartPointOfLongSide.ToString());
        }

        public FacetType FacetType
        {
            get { return _FacetType; }
            set { _FacetType = value; }
        }

        public int StartPointOfLongSide
        {
            get { return _StartPointOfLongSide; }
            set { _StartPointOfLongSide = value; }
        }

        public Point3dCollection Vertices
        {
            get { return _Vertices; }
            set
            {
                // A null value or the instance already held is ignored, so the property keeps
                // returning a non-null collection.
                if (value != null && !ReferenceEquals(value, _Vertices)) _Vertices = value;
            }
        }

        /// <summary>Splits the facet into facets whose outlines do not cross themselves.</summary>
        public FacetCollection MakeNonSelfIntersecting(Point3d origin, Vector3d normal)
        {
            // The same plane and origin are used for the forward transform here and for the
            // inverse below, so each output vertex goes back into the space the input came from.
            Plane plane = new Plane(origin, normal);
            Point2d[] ptArray = plane.TransformToAxisPlane(origin, _Vertices.ToArray());
            // The APolygon constructor drops zero-length edges caused by repeated consecutive
            // points before the crossing search runs.
            APolygon apolygonTemp = new APolygon(ptArray);
            APolygon[] apolyArray = apolygonTemp.MakeNonSelfIntersecting();
            FacetCollection duh = new FacetCollection();
            for (int i = 0; i < apolyArray.Length; i++)
            {
                // Each piece's Points lists the start of each of its edges in ring order, and
                // those are turned back into 3D here.
                Point3d[] pts = plane.InverseTransformFromAxisPlane(origin, apolyArray[i].Points);
                Facet facetTemp = new Facet();
                // Only the type is passed on; StartPointOfLongSide stays at -1 on every piece.
                facetTemp.FacetType = _FacetType;
                facetTemp.Vertices = new Point3dCollection(pts);
                duh.Add(facetTemp);
            }
            return duh;
        }

        /// <summary>
        /// Closed 2D ring of edges in which each edge starts where the previous one ends and the
        /// last edge ends where the first starts.
        /// </summary>
        private class APolygon
        {
            private readonly ASegment[] _segments;

            #region "Properties"

            /// <summary>
            /// Returns each edge's end point, which reproduces the input order because the
            /// constructor begins with the closing edge; e.g. points A,B,C give edges C→A, A→B,
            /// B→C, and Points returns A,B,C.
            /// </summary>
            public Point2d[] Points
            {
                get
                {
                    Point2d[] pts = new Point2d[_segments.Length];
                    for (int i = 0; i < _segments.Length; i++)
                    {
                        APoint p = _segments[i].P1;
                        pts[i] = new Point2d(p.X, p.Y);
                    }
                    return pts;
                }
            }

            #endregion

            #region "Constructors"

            /// <summary>
            /// The array must hold at least one point, since the first edge runs from the last
            /// point to points[0].
            /// </summary>
            public APolygon(Point2d[] points)
            {
                List<ASegment> forming = new List<ASegment>();
                int cnt = points.Length;
                APoint p0 = new APoint(points[cnt - 1]);
                for (int i = 0; i < cnt; i++)
                {
                    APoint p1 = p0;
                    p0 = new APoint(points[i]);
                    // Create returns null for edges shorter than the tolerance, so such edges are
                    // left out and never need a direction computed from a zero length.
                    ASegment seg = ASegment.Create(p1, p0);
                    if (seg != null) forming.Add(seg);
                }
                _segments = forming.ToArray();
            }

            private APolygon(ASegment[] segs)
            {
                _segments = segs;
            }

            #endregion

            #region "Public Methods"

            /// <summary>
            /// Every ring returned has at least three edges, and the array is empty when the whole
            /// outline degenerates.
            /// </summary>
            public APolygon[] MakeNonSelfIntersecting()
            {
                return SelfIntersecting();
            }

            #endregion

            #region "Private Methods"

            /// <summary>
            /// Finds the first pair of crossing non-adjacent edges, cuts the ring at the crossing
            /// point into two loops and splits each loop again in turn. The inner loop starts at
            /// seg0Cnt + 2 and skips the last edge when seg0Cnt is 0, so edges that share a corner
            /// are never tested against each other.
            /// </summary>
            private APolygon[] SelfIntersecting()
            {
                int endCnt = _segments.Length;
                for (int seg0Cnt = 0; seg0Cnt < endCnt; seg0Cnt++)
                {
                    ASegment seg0 = _segments[seg0Cnt];
                    // Example with four edges: seg0Cnt 0 tests only edge 2, seg0Cnt 1 tests only
                    // edge 3, and seg0Cnt 2 and 3 test nothing.
                    for (int seg1Cnt = seg0Cnt + 2; seg1Cnt < endCnt - (seg0Cnt == 0 ? 1 : 0); seg1Cnt++)
                    {
                        ASegment seg1 = _segments[seg1Cnt];
                        ASegment segTemp;
                        APoint pt;
                        double scale0;
                        // The crossing point comes from the two infinite lines; parallel or nearly
                        // parallel edges give no point and are skipped.
                        if (seg0.IntersectionScale(seg1.Line, out pt, out scale0))
                        {
                            double scale1 = seg1.PointScale(pt);
                            // Both scales must lie in [0,1] so the point is on both edges,
                            // endpoints included. Example: the bowtie A(0,0), B(2,2), C(2,0),
                            // D(0,2) gives edges D→A, A→B, B→C, C→D, and A→B meets C→D at (1,1)
                            // with scale 0.5 on each.
                            if (0 <= scale0 && scale0 <= 1 && 0 <= scale1 && scale1 <= 1)
                            {
                                List<APolygon> retAPolys = new List<APolygon>();

                                // The first loop is the edges before seg0, seg0 cut short at the
                                // crossing, seg1 from the crossing on, then the edges after seg1;
                                // for the bowtie that is D→A, A→(1,1), (1,1)→D.
                                List<ASegment> segs0 = new List<ASegment>();
                                for (int tmpCnt = 0; tmpCnt < seg0Cnt; tmpCnt++) segs0.Add(_segments[tmpCnt]);
                                segTemp = ASegment.Create(seg0.P0, pt);
                                if (segTemp != null) segs0.Add(segTemp);
                                segTemp = ASegment.Create(pt, seg1.P1);
                                if (segTemp != null) segs0.Add(segTemp);
                                for (int tmpCnt = seg1Cnt + 1; tmpCnt < endCnt; tmpCnt++)
                                    segs0.Add(_segments[tmpCnt]);
                                APolygon polyTemp = new APolygon(segs0.ToArray());
                                // Each loop is split again, so an outline with several crossings
                                // ends up as several simple rings.
                                retAPolys.AddRange(polyTemp.MakeNonSelfIntersecting());

                                // The second loop is the rest of seg0, the edges strictly between
                                // the two, and seg1 up to the crossing; for the bowtie that is
                                // (1,1)→B, B→C, C→(1,1).
                                List<ASegment> segs1 = new List<ASegment>();
                                segTemp = ASegment.Create(pt, seg0.P1);
                                if (segTemp != null) segs1.Add(segTemp);
                                for (int tmpCnt = seg0Cnt + 1; tmpCnt < seg1Cnt; tmpCnt++)
                                    segs1.Add(_segments[tmpCnt]);
                                segTemp = ASegment.Create(seg1.P0, pt);
                                if (segTemp != null) segs1.Add(segTemp);
                                APolygon polyTemp2 = new APolygon(segs1.ToArray());
                                retAPolys.AddRange(polyTemp2.MakeNonSelfIntersecting());

                                return retAPolys.ToArray();
                            }
                        }
                    }
                }
                // This line is reached only when no edges cross; a ring with fewer than three
                // edges encloses no area and is dropped.
                if (_segments.Length < 3) return new APolygon[0];
                return new[] {this};
            }

            #endregion

            #region "Private classes"

            private class APoint
            {
                private readonly double _x;
                private readonly double _y;

                #region "Properties"

                public double X => _x;

                public double Y => _y;

                #endregion

                #region "Constructors"

                public APoint(double x, double y)
                {
                    _x = x;
                    _y = y;
                }

                public APoint(Point2d p)
                {
                    _x = p.X;
                    _y = p.Y;
                }

                #endregion
            }

            /// <summary>
            /// Edge from P0 to P1 with its delta, length, unit direction (Cos, Sin) and line
            /// equation, all computed once at construction.
            /// </summary>
            private class ASegment
            {
                private readonly double _cos;
                private readonly double _dx;
                private readonly double _dy;
                private readonly double _len;
                private readonly ALine _line;
                private readonly APoint _p0;
                private readonly APoint _p1;
                private readonly double _sin;

                #region "Properties"

                public APoint P0 => _p0;

                public APoint P1 => _p1;

                public double DX => _dx;

                public double DY => _dy;

                public double Len => _len;

                public double Cos => _cos;

                public double Sin => _sin;

                public ALine Line => _line;

                #endregion

                #region "Constructors"

                private ASegment(APoint p0, APoint p1, double dx, double dy, double len)
                {
                    _p0 = p0;
                    _p1 = p1;
                    _dx = dx;
                    _dy = dy;
                    _len = len;
                    // Len is not zero here, because Create rejects near-zero lengths before
                    // calling this constructor.
                    _cos = _dx / _len;
                    _sin = _dy / _len;
                    // The normal (dy, -dx) is perpendicular to the edge, and C makes A·x + B·y + C
                    // zero at P0 and therefore all along the edge.
                    double lineA = _dy;
                    double lineB = -_dx;
                    double lineC = -(lineA * _p0.X + lineB * _p0.Y);
                    // Dividing by the length makes (A, B) a unit normal; e.g. the edge (0,0)→(3,4)
                    // gives A 0.8, B -0.6, C 0.
                    _line = ALine.Create(lineA, lineB, lineC, _len);
                    System.Diagnostics.Debug.Assert(_line != null,
                        "DX valid line segment should always return a valid line equation.");
                }

                public static ASegment Create(APoint p0, APoint p1)
                {
                    double dx = p1.X - p0.X;
                    double dy = p1.Y - p0.Y;
                    double len = Math.Sqrt(dx * dx + dy * dy);
                    // Returns null instead of an edge when the two points coincide within
                    // tolerance.
                    if (Tolerance.IsNearZero(len)) return null;
                    return new ASegment(p0, p1, dx, dy, len);
                }

                #endregion

                #region "Public Methods"

                /// <summary>
                /// When the lines are near parallel, returns false with p null and t 0; otherwise t
                /// is where p lies along this edge.
                /// </summary>
                public bool IntersectionScale(ALine line, out APoint p, out double t)
                {
                    p = line.Intersect(_line);
                    if (p == null)
                    {
                        t = 0;
                        return false;
                    }
                    t = PointScale(p);
                    return true;
                }

                public double PointScale(APoint point)
                {
                    double dx = point.X - _p0.X;
                    double dy = point.Y - _p0.Y;
                    // Projects the offset onto the unit direction and divides by the length,
                    // giving 0 at P0 and 1 at P1; e.g. on (0,0)→(2,2), the point (1,1) gives (1/√2
                    // + 1/√2)/(2√2) = 0.5.
                    return (dx * _cos + dy * _sin) / _len;
                }

                #endregion
            }

            /// <summary>
            /// Line A·x + B·y + C = 0, with (A, B) scaled to unit length by Create.
            /// </summary>
            private class ALine
            {
                private readonly double _a;
                private readonly double _b;
                private readonly double _c;

                #region "Properties"

                public double A => _a;

                public double B => _b;

                public double C => _c;

                #endregion

                #region "Constructors"

                private ALine(double a, double b, double c)
                {
                    _a = a;
                    _b = b;
                    _c = c;
                }

                #endregion

                #region "Public Methods"

                public APoint Intersect(ALine lineEq)
                {
                    // With unit normals this determinant is the sine of the angle between the
                    // lines, so the near-zero test rejects parallel and almost parallel pairs
                    // whatever the edge lengths.
                    double det = _a * lineEq._b - lineEq._a * _b;
                    if (Tolerance.IsNearZeroSquared(det)) return null;
                    // Applies Cramer's rule to the two equations A·x + B·y = -C.
                    return new APoint((_b * lineEq._c - lineEq._b * _c) / det, (_c * lineEq._a - lineEq._c * _a) / det);
                }

                public bool LeftSide(APoint point)
                {
                    return _a * point.X + _b * point.Y >= _c;
                }

                public bool RightSide(APoint point)
                {
                    return _a * point.X + _b * point.Y <= _c;
                }

                #endregion

                #region "Static Methods"

                public static ALine Create(double a, double b, double c, double norm)
                {
                    return new ALine(a / norm, b / norm, c / norm);
                }

                #endregion
            }

            #endregion
        }
    }
}
