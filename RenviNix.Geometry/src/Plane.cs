#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics;

#endregion

namespace RenviNix.Geometry
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("(A={_a}, B={_b}, C={_c}, D={_d})")]
    public class Plane
    {
        #region Private Members

        private double _a;
        private double _b;
        private double _c;
        private double _d;

        private Point3d _pointOnPlane;

        #endregion

        #region Properties

        /// <summary>
        /// Read-only property of the plane's A-coefficient used in representation of 
        /// the plane in the form Ax + By + Cz + D = 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public double A
        {
            get { return _a; }
        }

        /// <summary>
        /// Read-only property that describes the plane's B-coefficient used in representation of 
        /// the plane in the form Ax + By + Cz + D = 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public double B
        {
            get { return _b; }
        }

        /// <summary>
        /// Read-only property of the plane's C-coefficient used in representation of 
        /// the plane in the form Ax + By + Cz + D = 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public double C
        {
            get { return _c; }
        }

        /// <summary>
        /// Read-only property that describes the plane's D-coefficient used in 
        /// the plane in the form Ax + By + Cz + D = 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public double D
        {
            get { return _d; }
        }

        public bool IsVertical
        {
            // C is the normal's Z part, so near zero means the plane contains the Z direction.
            get { return Tolerance.IsNormalNearZero(_c); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Create new plane of the form Ax + By + Cz + D = 0
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="c"></param>
        /// <param name="d"></param>
        public Plane(double a, double b, double c, double d)
        {
            Set(a, b, c, d);
            _pointOnPlane = new Point3d(-_a * _d, -_b * _d, -_c * _d);
        }

        /// <summary>
        /// Construct new plane at the origin
        /// </summary>
        [Obsolete("Use one of the data constructors.", false)]
        public Plane()
        {
            // The coefficients stay 0 here, so Normal is zero length and IntersectWith throws
            // UndefinedPlane until Normal is set.
            _pointOnPlane = Point3d.Origin;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        public Plane(Plane other)
        {
            if(other == null)
                throw new ArgumentNullException("other");
            // Fields are copied as they are, without going through Set, so a source with all-zero
            // coefficients is copied instead of throwing.
            _a = other._a;
            _b = other._b;
            _c = other._c;
            _d = other._d;
            _pointOnPlane = other._pointOnPlane;
        }

        /// <summary>
        /// Construct a new plane with a specified normal vector
        /// going through a specified point
        /// </summary>
        /// <param name="point"></param>
        /// <param name="normal"></param>
        public Plane(Point3d point, Vector3d normal)
        {
            Set(point, normal);
        }

        /// <summary>
        /// Construct new plane through 3 specified points
        /// </summary>
        /// <param name="pointOne"></param>
        /// <param name="pointTwo"></param>
        /// <param name="pointThree"></param>
        public Plane(Point3d pointOne, Point3d pointTwo, Point3d pointThree)
        {
            double u1 = pointOne.X;
            double v1 = pointOne.Y;
            double w1 = pointOne.Z;

            double u2 = pointTwo.X;
            double v2 = pointTwo.Y;
            double w2 = pointTwo.Z;

            double u3 = pointThree.X;
            double v3 = pointThree.Y;
            double w3 = pointThree.Z;

            // (a, b, c) is the cross product (p2 - p1) x (p3 - p1) and d is minus the triple
            // product. Collinear or repeated points make the cross product vanish, and the test
            // below catches this before normalizing.
            double a = (v1 * (w2 - w3) + v2 * (w3 - w1) + v3 * (w1 - w2));
            double b = (w1 * (u2 - u3) + w2 * (u3 - u1) + w3 * (u1 - u2));
            double c = (u1 * (v2 - v3) + u2 * (v3 - v1) + u3 * (v1 - v2));
            double d = -(u1 * (v2 * w3 - v3 * w2) + u2 * (v3 * w1 - v1 * w3) + u3 * (v1 * w2 - v2 * w1));

            if (Tolerance.IsNormalNearZero(a)
                && Tolerance.IsNormalNearZero(b)
                && Tolerance.IsNormalNearZero(c))
                throw new InvalidOperationException(Resource.ThreePointColinear);

            _pointOnPlane = pointOne;
            Set(a, b, c, d);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            return string.Format("{0} {1}", _pointOnPlane.ToString(), Normal.ToString());
        }

        /// <summary>
        /// Can use to get the point on the plane.
        /// <para>the point parameter stored in the plane equation is not necessarily
        /// the same as the returned point.</para>
        /// </summary>
        public Point3d PointOnPlane
        {
            get { return _pointOnPlane; }
            set
            {
                _pointOnPlane = value;
                // Moves the plane parallel to itself so it passes through the new point; the
                // normal stays as it was.
                _d = -(_pointOnPlane.X * _a + _pointOnPlane.Y * _b + _pointOnPlane.Z * _c);
            }
        }

        /// <summary>
        /// Gets or sets the normal vector.
        /// </summary>
        /// <value></value>
        public Vector3d Normal
        {
            get { return new Vector3d(_a, _b, _c); }
            set
            {
                // preserve orthogonality with existing point
                double a = value.X;
                double b = value.Y;
                double c = value.Z;
                // D is taken from the unscaled value, and Set then divides all four coefficients
                // together, so any non-zero length works.
                double d = -(_pointOnPlane.X * a + _pointOnPlane.Y * b + _pointOnPlane.Z * c);
                Set(a, b, c, d);
            }
        }

        /// <summary>
        /// Set the plane to an orthogonal plane going through the specified point.
        /// </summary>
        public void Set(Point3d point, Vector3d normal)
        {
            _pointOnPlane = point;
            Set(normal.X, normal.Y, normal.Z, -(_pointOnPlane.X * normal.X + _pointOnPlane.Y * normal.Y + _pointOnPlane.Z * normal.Z));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Invariant kept by every path through here: (A, B, C) is scaled to unit length and D by
        /// the same factor, so Ax + By + Cz + D is the signed distance to the plane. For example,
        /// (0, 0, 2, -4) is stored as (0, 0, 1, -2), which is z = 2. Near-zero normals throw
        /// UndefinedPlane instead of dividing by almost nothing.
        /// </summary>
        private void Set(double a, double b, double c, double d)
        {
            double mag_squared = a * a + b * b + c * c;
            double mag = Math.Sqrt(mag_squared);

            if(Tolerance.IsNormalNearZero(mag))
                throw new InvalidOperationException(Resource.UndefinedPlane);

            _a = a / mag;
            _b = b / mag;
            _c = c / mag;
            _d = d / mag;
        }

        #endregion

        /// <summary>
        /// Intersect line with this plane.
        /// </summary>
        /// <param name="line"></param>
        /// <param name="point"></param>
        /// <returns>
        /// <para>Returns true and computes intersection point if line
        /// intersects the plane in a unique point, otherwise, returns 
        /// false if line is coplanar with the plane or does not lay in the plane.</para>
        /// </returns>
        public bool IntersectWith(LinearEntity3d line, out Point3d point)
        {
            Vector3d normal = Normal;
            Point3d pointOnPlane = PointOnPlane;

            if (line == null)
                throw new ArgumentNullException("line");

            // the line must be valid
            if (line.Direction().IsZeroLength())
                throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");

            // the plane must be valid
            if (normal.IsZeroLength())
                throw new InvalidOperationException(Resource.UndefinedPlane);

            point = Point3d.Origin;

            // see if they are parallel
            if (line.Direction().IsPerpendicularTo(normal))
                return false;

            Point3d p;

            // see if the line goes through the point on the plane
            if (line.InfiniteLine().IsOn(pointOnPlane))
            {  
                // the point on the plane is the intersection
                p = pointOnPlane;
            }
            else
            {
                // Solves n . (P0 + sk*dir - Q) = 0 for sk. The parallel test above keeps the
                // divisor away from zero.
                double sk = -normal.DotProduct(line.PointOnLine() - pointOnPlane) /
                    normal.DotProduct(line.Direction());

                p = line.PointOnLine() + sk * line.Direction();
            }

            // The hit was found on the infinite line, so the entity's own IsOn decides whether it
            // lies within the line's extent.
            if (line.IsOn(p))
            {
                point = p;
                return true;
            }
            else
            {
                return false; // only intersects the infinite line
            }
        }

        /// <summary>
        /// Determines if the given point is on the plane.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool IsPointOnPlane(Point3d point)
        {
            // Compared as a squared distance, so no square root is needed.
            return Tolerance.IsNearZeroSquared(point.DistanceToSquared(ClosestPointTo(point)));
        }

        /// <summary>
        /// Get the closest point on a plane to a given point.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public Point3d ClosestPointTo(Point3d point)
        {
            // Because the normal is unit length, this is the signed distance, and stepping back
            // along the normal by it lands on the plane. For XYPlane and (1, 2, 5), the distance
            // is 5 and the result is (1, 2, 0).
            double currentDistance = this._a * point.X + this._b * point.Y + this._c * point.Z + this._d;
            double dx = point.X - currentDistance * this._a;
            double dy = point.Y - currentDistance * this._b;
            double dz = point.Z - currentDistance * this._c;
            return new Point3d(dx, dy, dz);
        }

        public static readonly Plane XYPlane = new Plane(0.0, 0.0, 1.0, 0.0);
        public static readonly Plane XZPlane = new Plane(0.0, 1.0, 0.0, 0.0);
        public static readonly Plane YZPlane = new Plane(1.0, 0.0, 0.0, 0.0);

        /// <summary>
        /// Perform a comparison between two planes.
        /// </summary>
        /// <param name="lhs">Left hand side plane</param>
        /// <param name="rhs">Right hand side plane</param>
        /// <returns>
        /// true if the permitted difference between the two planes is greater
        /// </returns>
        public static bool operator !=(Plane lhs, Plane rhs)
        {
            return !(lhs == rhs);
        }

        public static bool operator ==(Plane lhs, Plane rhs)
        {
            if (null == (object)rhs)
            {
                return null == (object)lhs;
            }
            else if (null == (object)lhs)
            {
                return false;
            }

            // Coefficients are normalized, so this compares whole planes, but a plane with its
            // normal reversed has all four signs flipped and compares unequal.
            return Tolerance.IsNormalNearZero(lhs._a - rhs._a)
                && Tolerance.IsNormalNearZero(lhs._b - rhs._b)
                && Tolerance.IsNormalNearZero(lhs._c - rhs._c)
                && Tolerance.IsNormalNearZero(lhs._d - rhs._d);
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            var objAsPlane = obj as Plane;
            return this == objAsPlane;
        }

        public override int GetHashCode()
        {
            // Equality compares within a tolerance, so only a constant hash code stays consistent with it.
            return 0;
        }


        /// <summary>
        /// Returns true if the planes are parallel.
        /// </summary>
        /// <param name="plane"></param>
        /// <returns></returns>
        public bool IsParallel(Plane plane)
        {
            return (Tolerance.IsNormalNearZero(_a - plane._a)
                && Tolerance.IsNormalNearZero(_b - plane._b)
                && Tolerance.IsNormalNearZero(_c - plane._c))
                || (Tolerance.IsNormalNearZero(_a + plane._a)
                && Tolerance.IsNormalNearZero(_b + plane._b)
                && Tolerance.IsNormalNearZero(_c + plane._c));
        }

        public static bool Intersect(Plane plane0, Plane plane1, out Line3d line)
        {
            // The line direction is n0 x n1. Its length is the sine of the angle between the
            // planes, so near zero means parallel or coincident planes and no line.
            double a = plane0._b * plane1._c - plane0._c * plane1._b;
            double b = plane0._c * plane1._a - plane0._a * plane1._c;
            double c = plane0._a * plane1._b - plane0._b * plane1._a;
            if (Tolerance.IsNormalNearZero(a) && Tolerance.IsNormalNearZero(b) && Tolerance.IsNormalNearZero(c))
            {
                line = null;
                return false;
            }
            else
            {
                double negativeD0 = -plane0._d;
                double negativeD1 = -plane1._d;

                double x0, y0, z0;

                // The largest component of the direction is the determinant of the 2x2 system left
                // after setting that coordinate to 0. Choosing it keeps the division as large as
                // possible. For example, with c largest, z0 = 0 and x0, y0 solve A0x + B0y = -D0
                // and A1x + B1y = -D1.
                if (Math.Abs(c) > Math.Abs(b) && Math.Abs(c) > Math.Abs(a))
                {
                    // c is the biggest by far, so our line starts from the xy plane.
                    x0 = (negativeD0 * plane1._b - negativeD1 * plane0._b) / c;
                    y0 = (plane0._a * negativeD1 - plane1._a * negativeD0) / c;
                    z0 = 0;
                }
                else if (Math.Abs(b) > Math.Abs(a))
                {
                    // b is the biggest, our line starts from the xz plane.
                    x0 = (negativeD1 * plane0._c - negativeD0 * plane1._c) / b;
                    z0 = (plane1._a * negativeD0 - plane0._a * negativeD1) / b;
                    y0 = 0;
                }
                else
                {
                    // a is the biggest, our line starts from the yz plane.
                    y0 = (negativeD0 * plane1._c - negativeD1 * plane0._c) / a;
                    z0 = (plane0._b * negativeD1 - plane1._b * negativeD0) / a;
                    x0 = 0;
                }

                line = new Line3d(new Point3d(x0, y0, z0), new Vector3d(a, b, c));
                return true;
            }
        }

        public static bool Intersect(Plane plane0, Plane plane1, Plane plane2, out Point3d point)
        {
            point = new Point3d();

            double n2n3 = plane1._b * plane2._c - plane2._b * plane1._c;
            double n1n3 = plane1._a * plane2._c - plane2._a * plane1._c;
            double n1n2 = plane1._a * plane2._b - plane2._a * plane1._b;

            // d is the triple product n0 . (n1 x n2). It is near zero when any two normals are
            // parallel or all three share a direction, and then there is no single point.
            double d = plane0._a * n2n3 - plane0._b * n1n3 + plane0._c * n1n2;
            if (Tolerance.IsNormalNearZero(Math.Abs(d)))
            {
                return false;
            }

            double d2d3 = plane1._d * plane2._c - plane2._d * plane1._c;
            double d1d3 = plane1._d * plane2._b - plane2._d * plane1._b;
            double d1d2 = plane1._a * plane2._d - plane2._a * plane1._d;

            // These are Cramer's-rule solutions of the three plane equations, each divided by d.
            point.X = (plane0._b * d2d3 - plane0._d * n2n3 - plane0._c * d1d3) / d;
            point.Y = (plane0._d * n1n3 - plane0._a * d2d3 - plane0._c * d1d2) / d;
            point.Z = (plane0._b * d1d2 + plane0._a * d1d3 - plane0._d * n1n2) / d;
            
            return true;
        }

        public bool projectPoints(Point3d[] points, Vector3d dir, out Point3d[] arrResult)
        {
            arrResult = new Point3d[points.Length];
            bool bRes = true;
            for (int i = 0; i < points.Length; ++i)
            {
                Line3d line = new Line3d(points[i], dir);
                // The result is true only if every point hits the plane. A point that misses
                // leaves the origin in its slot.
                bRes &= this.IntersectWith(line, out arrResult[i]);
            }
            return bRes;
        }

        public Point2d[] TransformToAxisPlane(Point3d originPoint, Point3d[] points)
        {
            int pointsCount = points.Length;
            Point2d[] result = new Point2d[pointsCount];

            double absA = Math.Abs(_a);
            double absB = Math.Abs(_b);
            double absC = Math.Abs(_c);

            // Drops the coordinate along which the normal is largest and keeps the other two,
            // relative to originPoint, scaled by 1/|that component|.
            if (absA >= absB && absA > absC)
            {
                for (int i = 0; i < pointsCount; ++i)
                {
                    result[i] = new Point2d((points[i].Y - originPoint.Y) / absA, (points[i].Z - originPoint.Z) / absA);
                }
            }
            else if (absB > absA && absB > absC)
            {
                for (int i = 0; i < pointsCount; ++i)
                {
                    result[i] = new Point2d((points[i].X - originPoint.X) / absB, (points[i].Z - originPoint.Z) / absB);
                }
            }
            else
            {
                for (int i = 0; i < pointsCount; ++i)
                {
                    result[i] = new Point2d((points[i].X - originPoint.X) / absC, (points[i].Y - originPoint.Y) / absC);
                }
            }

            return result;
        }

        public Point3d[] InverseTransformFromAxisPlane(Point3d originPoint, Point2d[] points)
        {
            int pointsCount = points.Length;
            Point3d[] result = new Point3d[pointsCount];

            double absA = Math.Abs(_a);
            double absB = Math.Abs(_b);
            double absC = Math.Abs(_c);

            double y, z, x;
            if (absA >= absB && absA > absC)
            {
                for (int i = 0; i < pointsCount; ++i)
                {
                    // Undoes the scaling, then solves the plane equation for the dropped
                    // coordinate, so every result lies on this plane. The dropped coordinate of
                    // originPoint is not used.
                    y = points[i].X * absA + originPoint.Y;
                    z = points[i].Y * absA + originPoint.Z;
                    x = -((this._b * y + this._c * z + this._d) / this._a);
                    result[i] = new Point3d(x, y, z);
                }
            }
            else if (absB > absA && absB > absC)
            {
                for (int i = 0; i < pointsCount; ++i)
                {
                    x = points[i].X * absB + originPoint.X;
                    z = points[i].Y * absB + originPoint.Z;
                    y = -((this._a * x + this._c * z + this._d) / this._b);
                    result[i] = new Point3d(x, y, z);
                }
            }
            else
            {
                for (int i = 0; i < pointsCount; ++i)
                {
                    x = points[i].X * absC + originPoint.X;
                    y = points[i].Y * absC + originPoint.Y;
                    z = -((this._a * x + this._b * y + this._d) / this._c);
                    result[i] = new Point3d(x, y, z);
                }
            }

            return result;
        }

        //Точки многоугольника, площадь которого надо найти, должны быть <перечислены> в своем естественном порядке, т. е
        //при обходе границы многоугольника вершины должны следовать последовательно, а не <вперемешку>
        //Cамопересекающиеся многоугольники будут иметь некоторую площадь (вычисляемую все тем же алгоритмом), что, конечно, не
        //совсем корректно с геометрической точки зрения.
        public double Area(Point3d[] polygon)
        {
            double area = 0;
            int count = polygon.Length;

            double absA = Math.Abs(_a);
            double absB = Math.Abs(_b);
            double absC = Math.Abs(_c);

            double sum;
            // Shoelace sum on the two coordinates kept by the same axis choice as
            // TransformToAxisPlane. Dividing by |normal component| turns the projected area into
            // the true area: with C = 0.5, a projected area of 1 becomes 2.
            if (absA >= absB && absA > absC)
            {
                // Needs at least two points, or indexing fails; two points give 0. The result is
                // signed: the unit square (0,0), (1,0), (1,1), (0,1) in XYPlane gives -1, and the
                // reverse order gives +1.
                sum = polygon[0].Y * (polygon[count - 1].Z - polygon[1].Z);
                for (int i = 1; i < count - 1; ++i)
                {
                    sum += polygon[i].Y * (polygon[i - 1].Z - polygon[i + 1].Z);
                }
                sum += polygon[count - 1].Y * (polygon[count - 2].Z - polygon[0].Z);
                area = sum / absA;
            }
            else if (absB > absA && absB > absC)
            {
                sum = polygon[0].X * (polygon[count - 1].Z - polygon[1].Z);
                for (int i = 1; i < count - 1; ++i)
                {
                    sum += polygon[i].X * (polygon[i - 1].Z - polygon[i + 1].Z);
                }
                sum += polygon[count - 1].X * (polygon[count - 2].Z - polygon[0].Z);
                area = sum / absB;
            }
            else
            {
                sum = polygon[0].X * (polygon[count - 1].Y - polygon[1].Y);
                for (int i = 1; i < count - 1; ++i)
                {
                    sum += polygon[i].X * (polygon[i - 1].Y - polygon[i + 1].Y);
                }
                sum += polygon[count - 1].X * (polygon[count - 2].Y - polygon[0].Y);
                area = sum / absC;
            }
            return area / 2;
        }

        /// <summary>
        /// Обратная матрица трансформации
        /// </summary>
        /// <returns></returns>
        public TransformationMatrix ForRotationToHorizontal()
        {
            // The rotation is about the unit axis (B, -A, 0)/t, which is n x Z, through the angle
            // between the normal and +Z. It takes the normal to +Z. cosTheta is C again, and
            // sinTheta equals t for a unit normal.
            double theta = Math.Acos(this.C);
            double cosTheta = Math.Cos(theta);
            double sinTheta = Math.Sin(theta);
            double t = Math.Sqrt(this.A * this.A + this.B * this.B);
            double axisX = Tolerance.IsNormalNearZero(t) ? 1.0 : this.B / t;
            double axisY = Tolerance.IsNormalNearZero(t) ? 0.0 : -(this.A / t);
            double axisOne = axisX * axisY * (1 - cosTheta);
            double axisTwo = axisY * sinTheta;
            double axisThree = axisX * sinTheta;

            double axisXSqr = axisX * axisX;
            double axisYSqr = axisY * axisY;

            // These three vectors are the columns of the Rodrigues rotation matrix for that axis
            // and angle, which are the images of the X, Y and Z axes.
            Vector3d basisOne = new Vector3d(axisXSqr + (1 - axisXSqr) * cosTheta, axisOne, -axisTwo);
            Vector3d basisTwo = new Vector3d(axisOne, axisYSqr + (1 - axisYSqr) * cosTheta, axisThree);
            Vector3d basisThree = new Vector3d(axisTwo, -axisThree, cosTheta);

            return new TransformationMatrix(Point3d.Origin, basisOne, basisTwo, basisThree);
        }
	}
}
