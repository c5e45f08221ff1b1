using System;
using System.Threading;
using RenviNix.Geometry.Trigonometry;

namespace RenviNix.Geometry
{
    /// <summary>
    /// Represents a transformation matrix.
    /// </summary>
    public class TransformationMatrix
    {
        #region Member variables
        /// <summary>
        /// A 4X4 matrix of double values.
        /// </summary>
        double[,] Matrix;
        #endregion
        #region Object lifetime
        /// <summary>
        /// Creates an instance of a <see cref="TransformationMatrix"/> which represents the Identity matrix.
        /// </summary>
        public TransformationMatrix()
        {
            // Create a 4X4 identity matrix.
            Matrix = new double[4, 4];
            // Only the diagonal is set, because a new double[4, 4] is all zeros. Every factory
            // method starts from this identity and overwrites the entries it needs.
            for (int i = 0; i < 4; i++)
                Matrix[i, i] = 1d;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="copyMatrix">The instance to copy from.</param>
        /// <exception cref="ArgumentNullException">Condition: <paramref name="copyMatrix"/> is not valid.</exception>
        public TransformationMatrix(TransformationMatrix copyMatrix)
        {
            if (copyMatrix == null)
            {
                throw new ArgumentNullException("copyMatrix");
            }
            Matrix = new double[4, 4];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // The source is read through its indexer. The copy owns a new array, so later
                    // changes to either matrix do not reach the other.
                    Matrix[i, j] = copyMatrix[i, j];
                }
            }
        }

        /// <summary>
        /// Initializes a <see cref="TransformationMatrix"/> class using the specified values.
        /// </summary>
        /// <param name="data">Array of <see cref="double"/> values which should contain 16 values.</param>
        /// <exception cref="ArgumentNullException">Condition: <paramref name="data"/> is not valid.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Condition: <paramref name="data"/> does not have 16 values.</exception>
        public TransformationMatrix(double[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (data.Length != 16)
            {
                throw new ArgumentOutOfRangeException("data", Resource.DataLength);
            }
            this.Matrix = new double[4, 4];
            // Values are read in row-major order: data[0..3] is the first row and data[12..15] the
            // bottom row. ToArray returns the same order, so the two round-trip.
            this.Matrix[0, 0] = data[0];
            this.Matrix[0, 1] = data[1];
            this.Matrix[0, 2] = data[2];
            this.Matrix[0, 3] = data[3];
            this.Matrix[1, 0] = data[4];
            this.Matrix[1, 1] = data[5];
            this.Matrix[1, 2] = data[6];
            this.Matrix[1, 3] = data[7];
            this.Matrix[2, 0] = data[8];
            this.Matrix[2, 1] = data[9];
            this.Matrix[2, 2] = data[10];
            this.Matrix[2, 3] = data[11];
            this.Matrix[3, 0] = data[12];
            this.Matrix[3, 1] = data[13];
            this.Matrix[3, 2] = data[14];
            this.Matrix[3, 3] = data[15];
        }

        /// <summary>
        /// Initialize a <see cref="TransformationMatrix"/> class.
        /// </summary>
        /// <param name="origin">The origin of the new coordinate system.</param>
        /// <param name="xDir">A unit vector representing x-axis of the new coordinate system.</param>
        /// <param name="yDir">A unit vector representing Y-axis of the new coordinate system.</param>
        /// <param name="zDir">A unit vector representing Z-axis of the new coordinate system.</param>
        public TransformationMatrix(Point3d origin, Vector3d xDir, Vector3d yDir, Vector3d zDir)
            : this()
        {
            // The this() call leaves the identity in place, so the bottom row stays (0, 0, 0, 1).
            // The vectors become the first three columns and origin the fourth. They are stored as
            // given, with no check for unit length or orthogonality, which is what lets the
            // Flatten matrices use a zero axis.
            this.Origin = origin;
            this.Xdir = xDir;
            this.Ydir = yDir;
            this.Zdir = zDir;
        }
        #endregion
        #region Indexer
        /// <summary>
        /// Gets the value at the given row and column.
        /// </summary>
        /// <param name="row">The 0 based index of the row (range 0 to 3 inclusive).</param>
        /// <param name="column">The 0 based index of the column (range 0 to 3 inclusive).</param>
        /// <returns>The <see cref="double"/> value at the specified row and column.</returns>
        public double this[int row, int column]
        {
            get
            {
                // Indices are checked before the array is touched, so an out-of-range index gives
                // an ArgumentOutOfRangeException naming the row or column.
                if (row < 0 || row > 3)
                    throw new ArgumentOutOfRangeException("row", Resource.RowOutOfRange);
                if (column < 0 || column > 3)
                    throw new ArgumentOutOfRangeException("column", Resource.ColumnOutOfRange);
                return Matrix[row, column];
            }
            set
            {
                if (row < 0 || row > 3)
                    throw new ArgumentOutOfRangeException("row", Resource.RowOutOfRange);
                if (column < 0 || column > 3)
                    throw new ArgumentOutOfRangeException("column", Resource.ColumnOutOfRange);
                Matrix[row, column] = value;
            }
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Converts the hosting instance to a one dimensional array of <see cref="double"/> values.
        /// </summary>
        /// <returns>The converted array.</returns>
        public double[] ToArray()
        {
            double[] data = new double[]{Matrix[0,0], Matrix[0,1], Matrix[0,2], Matrix[0,3],
                Matrix[1,0], Matrix[1,1], Matrix[1,2], Matrix[1,3],
                Matrix[2,0], Matrix[2,1], Matrix[2,2], Matrix[2,3],
                Matrix[3,0], Matrix[3,1], Matrix[3,2], Matrix[3,3]};
            return data;
        }

        /// <summary>
        /// Converts an instance to its text representation.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents an <see cref="TransformationMatrix"/>.</returns>
        public override string ToString()
        {
            // Prints the first three rows column by column, so the groups are Xdir, Ydir, Zdir and
            // Origin in that order. The bottom row is left out, and numbers use the current
            // culture, so the text varies between cultures.
            return String.Format("{{{0},{1},{2}}},{{{3},{4},{5}}},{{{6},{7},{8}}},{{{9},{10},{11}}}",
                Matrix[0, 0].ToString(Thread.CurrentThread.CurrentCulture.NumberFormat),
                Matrix[1, 0].ToString(Thread.CurrentThread.CurrentCulture.NumberFormat),
                Matrix[2, 0].ToString(Thread.CurrentThread.CurrentCulture.NumberFormat),
                Matrix[0, 1].ToString(Thread.CurrentThread.CurrentCulture.NumberFormat),
                Matrix[1, 1].ToString(Thread.CurrentThread.CurrentCulture.NumberFormat),
                Matrix[2, 1].ToString(Thread.CurrentThread.CurrentCulture.NumberFormat),
                Matrix[0, 2].ToString(Thread.CurrentThread.CurrentCulture.NumberFormat),
                Matrix[1, 2].ToString(Thread.CurrentThread.CurrentCulture.NumberFormat),
                Matrix[2, 2].ToString(Thread.CurrentThread.CurrentCulture.NumberFormat),
                Matrix[0, 3].ToString(Thread.CurrentThread.CurrentCulture.NumberFormat),
                Matrix[1, 3].ToString(Thread.CurrentThread.CurrentCulture.NumberFormat),
                Matrix[2, 3].ToString(Thread.CurrentThread.CurrentCulture.NumberFormat));
        }

        /// <summary>
        /// Checks if two instances of a <see cref="TransformationMatrix"/> are equal.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        public static bool operator ==(TransformationMatrix lhs, TransformationMatrix rhs)
        {
            // This also returns true when both sides are null. The casts to object below keep the
            // null tests from re-entering this operator.
            if (object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }
            if ((object)lhs == null)
            {
                return false;
            }
            if ((object)rhs == null)
            {
                return false;
            }
            // Axes are compared by the length of their difference against a tolerance a thousand
            // times tighter than Tolerance.ComparisonTolerance. Origin uses Point3d's own ==
            // operator, and the bottom row is never compared.
            double relaxedTol = Tolerance.ComparisonTolerance / 1000d;
            return (lhs.Origin == rhs.Origin &&
                    Math.Abs((lhs.Xdir - rhs.Xdir).Length) < relaxedTol &&
                    Math.Abs((lhs.Ydir - rhs.Ydir).Length) < relaxedTol &&
                    Math.Abs((lhs.Zdir - rhs.Zdir).Length) < relaxedTol);
        }

        /// <summary>
        /// Checks if two instances of a <see cref="TransformationMatrix"/> class are unequal.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        public static bool operator !=(TransformationMatrix lhs, TransformationMatrix rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Determines wheather the specified <see cref="object"/> is equal to the current <see cref="TransformationMatrix"/>.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with the current <see cref="TransformationMatrix"/>.</param>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="object"/> is equal to the current <see cref="TransformationMatrix"/>; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            TransformationMatrix matrix;
            matrix = obj as TransformationMatrix;
            if ((object)matrix == null) return false;
            return this == matrix;
        }

        /// <summary>
        /// Computes the HashCode for the current <see cref="TransformationMatrix"/>.
        /// </summary>
        /// <returns>A number that is the same for every instance, since equality uses a tolerance.</returns>
        public override int GetHashCode()
        {
            return 0;
        }
        #endregion
        #region Static methods
        /// <summary>
        /// Performs a rotation about the X-axis by the given angle.
        /// </summary>
        /// <param name="angle">The angle, in radians, by which the entity is rotated.</param>
        /// <returns>The resulting <see cref="TransformationMatrix"/>.</returns>
        public static TransformationMatrix RotationAboutXAxis(double angle)
        {
            // Rotation about X axis.
            TransformationMatrix result = new TransformationMatrix();
            // Points are column vectors, so a positive angle turns the Y axis towards Z: with
            // angle π/2, (0, 1, 0) maps to (0, 0, 1).
            result.Matrix[1, 1] = Math.Cos(angle);
            result.Matrix[2, 2] = result.Matrix[1, 1];
            result.Matrix[2, 1] = Math.Sin(angle);
            result.Matrix[1, 2] = -result.Matrix[2, 1];
            return result;
        }

        /// <summary>
        /// Performs a rotation about the Y-axis by the given angle.
        /// </summary>
        /// <param name="angle">The angle, in radians, by which the entity is rotated.</param>
        /// <returns>The resulting <see cref="TransformationMatrix"/>.</returns>
        public static TransformationMatrix RotationAboutYAxis(double angle)
        {
            // Rotation about Y axis.
            TransformationMatrix result = new TransformationMatrix();
            // A positive angle turns the Z axis towards X: with angle π/2, (0, 0, 1) maps to (1,
            // 0, 0).
            result.Matrix[0, 0] = Math.Cos(angle);
            result.Matrix[2, 2] = result.Matrix[0, 0];
            result.Matrix[0, 2] = Math.Sin(angle);
            result.Matrix[2, 0] = -result.Matrix[0, 2];
            return result;
        }

        /// <summary>
        /// Performs a rotation about the Z-axis by the given angle.
        /// </summary>
        /// <param name="angle">The angle, in radians, by which the entity is rotated.</param>
        /// <returns>The resulting <see cref="TransformationMatrix"/>.</returns>
        public static TransformationMatrix RotationAboutZAxis(double angle)
        {
            // Rotation about Z axis.
            TransformationMatrix result = new TransformationMatrix();
            // A positive angle turns the X axis towards Y: with angle π/2, (1, 0, 0) maps to (0,
            // 1, 0).
            result.Matrix[0, 0] = Math.Cos(angle);
            result.Matrix[1, 1] = result.Matrix[0, 0];
            result.Matrix[1, 0] = Math.Sin(angle);
            result.Matrix[0, 1] = -result.Matrix[1, 0];
            return result;
        }

        /// <summary>
        /// Performs a rotation about an arbitrary axis by the given angle.
        /// </summary>
        /// <param name="angle">The angle, in radians, by which the entity is rotated.</param>
        /// <param name="axis">The axis about which the entity is rotated.</param>
        /// <param name="centre">The centre by where the entity isrotated.</param>
        /// <returns>The resulting <see cref="TransformationMatrix"/> after rotation about the arbitrary axes.</returns>
        public static TransformationMatrix Rotation(double angle, Vector3d axis, Point3d centre)
        {
            // A zero-length axis has no direction to rotate about.
            if (axis.IsZeroLength())
                throw new ArgumentException(Resource.UndefinedRotation, "axis");
            // Translation from Origin to the center of rotation.
            Vector3d tmpVec = Point3d.Origin - centre;
            // The translation moves centre to the world origin and the matching one moves it back.
            // Both are skipped when centre is already the origin.
            TransformationMatrix translationToRotateCentre = null;
            TransformationMatrix translationBackFromRotateCentre = null;
            // If both centres are not the same then only we need to perform this translation.
            if (!tmpVec.IsZeroLength())
            {
                translationToRotateCentre = Translation(tmpVec);
                translationBackFromRotateCentre = Translation(-tmpVec);
            }
            TransformationMatrix axisRotationAboutZmatrix = null;
            TransformationMatrix inverseAxisRotationAboutZmatrix = null;
            double tmpDouble = axis.X, tmpDouble2 = axis.Y;
            // sqRoot is used as the length of the axis projected onto the XY plane, and the
            // entries below rely on that. At or below 1e-06 the axis is treated as parallel to Z,
            // and the alignment about Z is skipped rather than dividing by a near-zero value.
            double sqRoot = RAT.HypFromOppAndAdj(tmpDouble, tmpDouble2);
            // If axis of rotation is rotated about Z-axis.
            if (sqRoot > 1e-06)
            {
                axisRotationAboutZmatrix = new TransformationMatrix();
                inverseAxisRotationAboutZmatrix = new TransformationMatrix();
                // These entries rotate the axis about Z by minus its angle in the XY plane,
                // bringing it into the XZ plane with a positive X part, so (X, Y) becomes (sqRoot,
                // 0). The inverse block below is the transpose and turns it back.
                axisRotationAboutZmatrix.Matrix[0, 0] = tmpDouble / sqRoot;
                axisRotationAboutZmatrix.Matrix[0, 1] = tmpDouble2 / sqRoot;
                axisRotationAboutZmatrix.Matrix[1, 0] = -tmpDouble2 / sqRoot;
                axisRotationAboutZmatrix.Matrix[1, 1] = tmpDouble / sqRoot;
                inverseAxisRotationAboutZmatrix.Matrix[0, 0] = tmpDouble / sqRoot;
                inverseAxisRotationAboutZmatrix.Matrix[0, 1] = -tmpDouble2 / sqRoot;
                inverseAxisRotationAboutZmatrix.Matrix[1, 0] = tmpDouble2 / sqRoot;
                inverseAxisRotationAboutZmatrix.Matrix[1, 1] = tmpDouble / sqRoot;
            }
            TransformationMatrix axisRotationAboutYmatrix = new TransformationMatrix();
            TransformationMatrix inverseAxisRotationAboutYmatrix = new TransformationMatrix();
            // With the axis now at (sqRoot, 0, Z) and L its length, this rotation about Y turns it
            // onto +Z: the new X is (Z*sqRoot - sqRoot*Z)/L = 0 and the new Z is (sqRoot² + Z²)/L
            // = L. When the Z alignment was skipped, sqRoot is near 0, so an axis along -Z puts -1
            // on both diagonal entries, a half turn about Y that still lands the axis on +Z.
            tmpDouble = axis.Length;
            axisRotationAboutYmatrix.Matrix[0, 0] = axis.Z / tmpDouble;
            axisRotationAboutYmatrix.Matrix[0, 2] = -sqRoot / tmpDouble;
            axisRotationAboutYmatrix.Matrix[2, 0] = sqRoot / tmpDouble;
            axisRotationAboutYmatrix.Matrix[2, 2] = axis.Z / tmpDouble;
            inverseAxisRotationAboutYmatrix.Matrix[0, 0] = axis.Z / tmpDouble;
            inverseAxisRotationAboutYmatrix.Matrix[0, 2] = sqRoot / tmpDouble;
            inverseAxisRotationAboutYmatrix.Matrix[2, 0] = -sqRoot / tmpDouble;
            inverseAxisRotationAboutYmatrix.Matrix[2, 2] = axis.Z / tmpDouble;
            TransformationMatrix rotationAboutZ = RotationAboutZAxis(angle);
            // Each step below is multiplied on the left, so the steps act on a point in the order
            // listed. The centre moves to the origin, the axis is aligned with Z, the point is
            // rotated by angle about Z, and then the alignment and the move are undone in reverse
            // order. Reordering the undo steps gives a different transformation.
            TransformationMatrix transformation = new TransformationMatrix();
            // Apply translation to rotation center.
            if (translationToRotateCentre != null)
                transformation = translationToRotateCentre * transformation;
            // Rotate about Z-axis first if needed.
            if (axisRotationAboutZmatrix != null)
                transformation = axisRotationAboutZmatrix * transformation;
            // Now rotate about new (after rotation about Z) Y-axis.
            if (axisRotationAboutYmatrix != null)
                transformation = axisRotationAboutYmatrix * transformation;
            // Now the axis of rotation is aligned with Z-axis, rotate about Z Axis by the desired angle.
            transformation = rotationAboutZ * transformation;
            // Undo rotation about Y-axis.
            if (inverseAxisRotationAboutYmatrix != null)
                transformation = inverseAxisRotationAboutYmatrix * transformation;
            // Undo rotation about Z-axis.
            if (inverseAxisRotationAboutZmatrix != null)
                transformation = inverseAxisRotationAboutZmatrix * transformation;
            // Undo translation to rotational centre.
            if (translationBackFromRotateCentre != null)
                transformation = translationBackFromRotateCentre * transformation;
            return transformation;
        }

        /// <summary>
        /// Gets a <see cref="TransformationMatrix"/> which represents Identity matrix.
        /// </summary>
        public readonly static TransformationMatrix Identity = new TransformationMatrix();

        /// <summary>
        /// Performs a mirroring operation over the specified mirroring plane.
        /// </summary>
        /// <param name="mirror">The mirror.</param>
        /// <returns>The resulting <see cref="TransformationMatrix"/> after mirroring.</returns>
        /// <exception cref="ArgumentNullException">Condition: <paramref name="mirror"/> is not valid.</exception>
        /// <exception cref="ArgumentException">Condition: The normal vector in <paramref name="mirror"/> is not valid.</exception>
        public static TransformationMatrix Mirroring(Plane mirror)
        {
            if (mirror == null)
                throw new ArgumentNullException("mirror");
            if (mirror.Normal.IsZeroLength())
                throw new ArgumentException(Resource.UndefinedMirrorPlane, "mirror");
            TransformationMatrix tm = new TransformationMatrix();
            // The formula needs a unit normal. Its sign does not matter: flipping it flips a, b, c
            // and d together, and every entry is a product of two of them.
            Vector3d unitNormal = mirror.Normal.Normal();
            // d puts the plane in the form a*x + b*y + c*z + d = 0, that is, minus the plane's
            // distance from the origin measured along the unit normal.
            double d = -(mirror.PointOnPlane - Point3d.Origin).DotProduct(unitNormal);
            double a = unitNormal.X; // This is mirror.Normal.X / mirror.Normal.Length
            double b = unitNormal.Y;
            double c = unitNormal.Z;
            // The upper 3x3 block is I - 2nnᵀ and the last column is -2dn, which reflects a point
            // across the plane. For the plane z = 5 with normal (0, 0, 1), d = -5, Matrix[2, 2] =
            // -1 and Matrix[2, 3] = 10, so (0, 0, 0) maps to (0, 0, 10).
            tm.Matrix[0, 0] = 1 - (2 * a * a);
            tm.Matrix[0, 1] = -2 * a * b;
            tm.Matrix[0, 2] = -2 * a * c;
            tm.Matrix[0, 3] = -2 * a * d;
            tm.Matrix[1, 0] = -2 * b * a;
            tm.Matrix[1, 1] = 1 - (2 * b * b);
            tm.Matrix[1, 2] = -2 * b * c;
            tm.Matrix[1, 3] = -2 * b * d;
            tm.Matrix[2, 0] = -2 * c * a;
            tm.Matrix[2, 1] = -2 * c * b;
            tm.Matrix[2, 2] = 1 - (2 * c * c);
            tm.Matrix[2, 3] = -2 * c * d;
            return tm;
        }

        /// <summary>
        /// Performs a translation by the given vector.
        /// </summary>
        /// <param name="translateBy">A vector in the direction in which the entity is moved.</param>
        /// <returns>The resulting <see cref="TransformationMatrix"/> after translation.</returns>
        public static TransformationMatrix Translation(Vector3d translateBy)
        {
            TransformationMatrix translation = new TransformationMatrix();
            // The offset sits in the last column, where it is added to a point through the point's
            // homogeneous coordinate of 1: (1, 2, 3) translated by (10, 0, 0) becomes (11, 2, 3).
            translation.Matrix[0, 3] = translateBy.X;
            translation.Matrix[1, 3] = translateBy.Y;
            translation.Matrix[2, 3] = translateBy.Z;
            return translation;
        }

        /// <summary>
        /// Gets a matrix that transforms an entity from coordinates that are specified in WCS
        /// to an coordinate system where the X axis is directed along a given line, in X-Y plane.
        /// </summary>
        /// <param name="line">The line along which X axis is to be directed in X-Y plane.</param>
        /// <returns>A matrix that transforms an entity from coordinates that are specified in WCS
        /// to an coordinate system where the X axis is directed along a given line, in X-Y plane.
        /// </returns>
        public static TransformationMatrix EntityToWorldForHorizontalLine(LineSeg3d line)
        {
            if (line == null)
                throw new ArgumentNullException("line");
            // Only lines whose ends are at the same height within Tolerance.IsNearZero are
            // accepted; sloped lines need EntityToWorld.
            if (!Tolerance.IsNearZero(line.End.Z - line.Start.Z))
                throw new ArgumentException(Resource.LineNotHorizontal, "line");
            if (line.Direction().IsZeroLength())
                throw new ArgumentException(Resource.LineZeroNotLength, "line");
            // Read right to left. The X rotation is applied first, then the turn about Z by the
            // line's angle in the XY plane, then the move to line.Start. Local X therefore runs
            // along the line direction, with the local origin at line.Start.
            return TransformationMatrix.Translation(line.Start - Point3d.Origin)
              * TransformationMatrix.RotationAboutZAxis(Math.Atan2(line.Direction().Y, line.Direction().X))
              * TransformationMatrix.RotationAboutXAxis(Angle.Degrees90);
        }

        /// <summary>
        /// Gets a matrix that transforms an entity from coordinates that are specified in WCS
        /// to an coordinate system where the X axis is directed along a given line.
        /// </summary>
        /// <param name="line">The line along which X axis is to be directed.</param>
        /// <returns>A matrix that transforms an entity from coordinates that are specified in WCS
        /// to an coordinate system where the X axis is directed along a given line.
        /// </returns>
        public static TransformationMatrix EntityToWorld(LineSeg3d line)
        {
            if (line == null)
                throw new ArgumentNullException("line");
            if (line.Direction().IsZeroLength())
                throw new ArgumentException(Resource.LineZeroNotLength, "line");
            Vector3d dir = line.Direction();
            // temp is the horizontal length of the direction. A rotation about Y by θ maps X to
            // (cos θ, 0, -sin θ), so θ = Atan2(-dir.Z, temp) is needed to give local X an upward
            // part when dir.Z is positive.
            double temp = Math.Sqrt(dir.X * dir.X + dir.Y * dir.Y);
            // Read right to left. The half turn about X reverses local Y and Z, the Y rotation
            // tips local X to the line's elevation, the Z rotation turns it to the line's azimuth,
            // and the translation moves the origin to line.Start. For a line along +Z, temp is 0,
            // the Z angle is Atan2(0, 0) = 0 and the Y angle is -π/2, which maps (1, 0, 0) to (0,
            // 0, 1).
            TransformationMatrix entityToWorld
              = TransformationMatrix.Translation(line.Start - Point3d.Origin)
              * TransformationMatrix.RotationAboutZAxis(Math.Atan2(dir.Y, dir.X))
              * TransformationMatrix.RotationAboutYAxis(Math.Atan2(-dir.Z, temp))
              * TransformationMatrix.RotationAboutXAxis(Math.PI);
            return entityToWorld;
        }

        /// <summary>
        /// FlattenToXYPlane
        /// </summary>
        public readonly static TransformationMatrix FlattenToXYPlane = new TransformationMatrix(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, new Vector3d(0d, 0d, 0d));

        /// <summary>
        /// FlattenToXZPlane
        /// </summary>
        public readonly static TransformationMatrix FlattenToXZPlane = new TransformationMatrix(Point3d.Origin, Vector3d.XAxis, new Vector3d(0d, 0d, 0d), Vector3d.ZAxis);

        /// <summary>
        /// FlattenToYZPlane
        /// </summary>
        public readonly static TransformationMatrix FlattenToYZPlane = new TransformationMatrix(Point3d.Origin, new Vector3d(0d, 0d, 0d), Vector3d.YAxis, Vector3d.ZAxis);
        #endregion
        #region Operators
        /// <summary>
        /// Transform one matrix with another: lhs * rhs.
        /// </summary>
        /// <param name="lhs">The left hand side matrix.</param>
        /// <param name="rhs">The right hand side matrix.</param>
        /// <returns>The <see cref="TransformationMatrix"/> resulting from the multiplication.</returns>
        /// <exception cref="ArgumentNullException">Condition: <paramref name="lhs"/> or <paramref name="rhs"/> is not valid.</exception>
        public static TransformationMatrix operator *(TransformationMatrix lhs, TransformationMatrix rhs)
        {
            // These checks go through the overloaded ==, which returns before comparing any
            // components when either side is null.
            if (lhs == null)
                throw new ArgumentNullException("lhs");
            if (rhs == null)
                throw new ArgumentNullException("rhs");
            // Points are column vectors multiplied on the right, so lhs * rhs applied to a point
            // acts as rhs first and then lhs.
            return lhs.Multiply(rhs);
        }

        /// <summary>
        /// Multiply this matrix by another.
        /// </summary>
        /// <param name="rhs">The matrix to multiply with.</param>
        /// <returns>The <see cref="TransformationMatrix"/> obtained by multiplication.</returns>
        /// <exception cref="ArgumentNullException">Condition: <paramref name="rhs"/> is not valid.</exception>
        public TransformationMatrix Multiply(TransformationMatrix rhs)
        {
            if (rhs == null)
            {
                throw new ArgumentNullException("rhs");
            }
            TransformationMatrix result = new TransformationMatrix();
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // result starts as the identity, so each entry must be reset to zero before
                    // the sum, or the diagonal would carry an extra 1.
                    result.Matrix[i, j] = 0;
                    for (int k = 0; k < 4; k++)
                    {
                        result.Matrix[i, j] += Matrix[i, k] * rhs.Matrix[k, j];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The inverse of a transformation matrix,or <see langword="null"/> if no inverse exists.
        /// </summary>
        /// <returns>The inverse of a transformation matrix,or <see langword="null"/> if no inverse exists.</returns>
        public TransformationMatrix Inverse()
        {
            double det = this.Determinant();
            // 10E-8 is 1e-7. A matrix with a zero axis column, such as FlattenToXYPlane, has
            // determinant 0 and returns null here, so callers must check the result.
            if (Math.Abs(det) < 10E-8)
                return null;
            double m11 = Matrix[0, 0], m12 = Matrix[0, 1], m13 = Matrix[0, 2], m14 = Matrix[0, 3];
            double m21 = Matrix[1, 0], m22 = Matrix[1, 1], m23 = Matrix[1, 2], m24 = Matrix[1, 3];
            double m31 = Matrix[2, 0], m32 = Matrix[2, 1], m33 = Matrix[2, 2], m34 = Matrix[2, 3];
            double m41 = Matrix[3, 0], m42 = Matrix[3, 1], m43 = Matrix[3, 2], m44 = Matrix[3, 3];
            TransformationMatrix inverse = new TransformationMatrix();
            // Each entry is the cofactor of the same position, sign (-1)^(row + column) times the
            // minor, divided by the determinant. Transposing at the end turns this into the
            // adjugate over the determinant, which is the inverse.
            inverse.Matrix[0, 0] = Determinant3x3(m22, m23, m24, m32, m33, m34, m42, m43, m44) / det;
            inverse.Matrix[0, 1] = -Determinant3x3(m21, m23, m24, m31, m33, m34, m41, m43, m44) / det;
            inverse.Matrix[0, 2] = Determinant3x3(m21, m22, m24, m31, m32, m34, m41, m42, m44) / det;
            inverse.Matrix[0, 3] = -Determinant3x3(m21, m22, m23, m31, m32, m33, m41, m42, m43) / det;
            inverse.Matrix[1, 0] = -Determinant3x3(m12, m13, m14, m32, m33, m34, m42, m43, m44) / det;
            inverse.Matrix[1, 1] = Determinant3x3(m11, m13, m14, m31, m33, m34, m41, m43, m44) / det;
            inverse.Matrix[1, 2] = -Determinant3x3(m11, m12, m14, m31, m32, m34, m41, m42, m44) / det;
            inverse.Matrix[1, 3] = Determinant3x3(m11, m12, m13, m31, m32, m33, m41, m42, m43) / det;
            inverse.Matrix[2, 0] = Determinant3x3(m12, m13, m14, m22, m23, m24, m42, m43, m44) / det;
            inverse.Matrix[2, 1] = -Determinant3x3(m11, m13, m14, m21, m23, m24, m41, m43, m44) / det;
            inverse.Matrix[2, 2] = Determinant3x3(m11, m12, m14, m21, m22, m24, m41, m42, m44) / det;
            inverse.Matrix[2, 3] = -Determinant3x3(m11, m12, m13, m21, m22, m23, m41, m42, m43) / det;
            inverse.Matrix[3, 0] = -Determinant3x3(m12, m13, m14, m22, m23, m24, m32, m33, m34) / det;
            inverse.Matrix[3, 1] = Determinant3x3(m11, m13, m14, m21, m23, m24, m31, m33, m34) / det;
            inverse.Matrix[3, 2] = -Determinant3x3(m11, m12, m14, m21, m22, m24, m31, m32, m34) / det;
            inverse.Matrix[3, 3] = Determinant3x3(m11, m12, m13, m21, m22, m23, m31, m32, m33) / det;
            return inverse.Transpose();
        }

        /// <summary>
        /// Transposes this instance.
        /// </summary>
        /// <returns>A transposed <see cref="TransformationMatrix"/>.</returns>
        public TransformationMatrix Transpose()
        {
            TransformationMatrix transpose = new TransformationMatrix();
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    transpose.Matrix[i, j] = Matrix[j, i];
                }
            }
            return transpose;
        }

        /// <summary>
        /// Determines whether current instance is <see cref="Identity"/> matrix.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if this instance is <see cref="Identity"/> matrix; otherwise, <see langword="false"/>.
        /// </returns>
        public bool IsIdentity()
        {
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    if (i == j)
                    {
                        // All 16 entries, bottom row included, are checked against an absolute
                        // tolerance of 0.0001.
                        if (Math.Abs(Matrix[i, j] - 1d) > 0.0001)
                            return false;
                    }
                    else if (Math.Abs(Matrix[i, j]) > 0.0001)
                        return false;
            return true;
        }

        /// <summary>
        /// Gets the X axis of the transformation.
        /// </summary>
        public Vector3d Xdir
        {
            // Xdir, Ydir, Zdir and Origin are columns 0 to 3 of the top three rows. Each getter
            // builds a new value from the array, so to change the matrix, assign through the
            // setter.
            get { return new Vector3d(Matrix[0, 0], Matrix[1, 0], Matrix[2, 0]); }
            set
            {
                // The setter writes the components as given, without normalizing them.
                Matrix[0, 0] = value.X;
                Matrix[1, 0] = value.Y;
                Matrix[2, 0] = value.Z;
            }
        }

        /// <summary>
        /// Gets the Y axis of the transformation.
        /// </summary>
        public Vector3d Ydir
        {
            get { return new Vector3d(Matrix[0, 1], Matrix[1, 1], Matrix[2, 1]); }
            set
            {
                Matrix[0, 1] = value.X;
                Matrix[1, 1] = value.Y;
                Matrix[2, 1] = value.Z;
            }
        }

        /// <summary>
        /// Gets the Z axis of the transformation.
        /// </summary>
        public Vector3d Zdir
        {
            get { return new Vector3d(Matrix[0, 2], Matrix[1, 2], Matrix[2, 2]); }
            set
            {
                Matrix[0, 2] = value.X;
                Matrix[1, 2] = value.Y;
                Matrix[2, 2] = value.Z;
            }
        }

        /// <summary>
        /// Gets the translation vector.
        /// </summary>
        public Point3d Origin
        {
            get { return new Point3d(Matrix[0, 3], Matrix[1, 3], Matrix[2, 3]); }
            set
            {
                Matrix[0, 3] = value.X;
                Matrix[1, 3] = value.Y;
                Matrix[2, 3] = value.Z;
            }
        }
        #endregion
        #region Private methods
        /// <summary>
        /// The determinant of this matrix.
        /// </summary>
        /// <returns>The determinant of this matrix.</returns>
        /// <remarks>
        /// <para>
        /// 4X4 Matrix:
        ///  |m11  m12  m13  m14|
        ///  |m21  m22  m23  m24|
        ///  |m31  m32  m33  m34|
        ///  |m41  m42  m43  m44|
        /// </para>
        /// <para>
        /// Determinant = (m11 * (m22 * m33 * m44 + m23 * m34 * m42 + m24 * m32 * m43 - m24 * m33 * m42 - m23 * m32 * m44 - m22 * m34 * m43)) –<br/>
        /// (m12 * (m21 * m33 * m44 + m23 * m34 * m41 + m24 * m31 * m43 - m24 * m33 * m41 - m23 * m31 * m44 - m21 * m34 * m43)) +<br/>
        /// (m13 * (m21 * m32 * m44 + m22 * m34 * m41 + m24 * m31 * m42 - m24 * m32 * m41 - m22 * m31 * m44 - m21 * m34 * m42)) –<br/>
        /// (m14 * (m21 * m32 * m43 + m22 * m33 * m41 + m23 * m31 * m42 - m23 * m32 * m41 - m22 * m31 * m43 - m21 * m33 * m42))
        /// </para>
        /// </remarks>
        public double Determinant()
        {
            double m11 = Matrix[0, 0], m12 = Matrix[0, 1], m13 = Matrix[0, 2], m14 = Matrix[0, 3];
            double m21 = Matrix[1, 0], m22 = Matrix[1, 1], m23 = Matrix[1, 2], m24 = Matrix[1, 3];
            double m31 = Matrix[2, 0], m32 = Matrix[2, 1], m33 = Matrix[2, 2], m34 = Matrix[2, 3];
            double m41 = Matrix[3, 0], m42 = Matrix[3, 1], m43 = Matrix[3, 2], m44 = Matrix[3, 3];
            // Laplace expansion along the first row, with alternating signs on the four 3x3
            // minors.
            return m11 * Determinant3x3(m22, m23, m24, m32, m33, m34, m42, m43, m44)
              - m12 * Determinant3x3(m21, m23, m24, m31, m33, m34, m41, m43, m44)
              + m13 * Determinant3x3(m21, m22, m24, m31, m32, m34, m41, m42, m44)
              - m14 * Determinant3x3(m21, m22, m23, m31, m32, m33, m41, m42, m43);
        }

        /// <summary>
        /// Calculates the determinant of 2X2 sub-matrix.
        /// </summary>
        /// <param name="a1">The a1.</param>
        /// <param name="a2">The a2.</param>
        /// <param name="b1">The b1.</param>
        /// <param name="b2">The b2.</param>
        /// <returns>The determinant of this sub matrix.</returns>
        /// <remarks>
        /// 2X2 Matrix:
        /// |a1  a2|
        /// |b1  b2|
        /// Determinant = a1 * b2 - a2 * b1
        /// </remarks>
        public static double Determinant2x2(double a1, double a2, double b1, double b2)
        {
            return a1 * b2 - a2 * b1;
        }

        /// <summary>
        /// Calculates the determinant of 3X3 sub-matrix.
        /// </summary>
        /// <param name="a1">The a1.</param>
        /// <param name="a2">The a2.</param>
        /// <param name="a3">The a3.</param>
        /// <param name="b1">The b1.</param>
        /// <param name="b2">The b2.</param>
        /// <param name="b3">The b3.</param>
        /// <param name="c1">The c1.</param>
        /// <param name="c2">The c2.</param>
        /// <param name="c3">The c3.</param>
        /// <returns>The determinant of this sub matrix.</returns>
        /// <remarks>
        /// 3X3 Matrix:
        /// |a1  a2  a3|
        /// |b1  b2  b3|
        /// |C1  C2  C3|
        /// Determinant = a1 (b2 c3 – b3 c2) – a2 (b1 c3 – b3 c1) + a3 (b1 c2 – b2 c1)
        ///
        /// When considering the determinant, it’s useful to view the matrix as a grouping
        /// of nine “mini” determinants (i.e. determinants of 2 X 2 matrices):
        /// The minus signs in the original formula and the central minus sign in the
        /// expanded formula handle the “overlap” between the 123 row and the 123 column.
        ///
        /// <![CDATA[
        /// +-----------------------------+
        /// | a1 * det(b2, b3 ; c2, c3)   |
        /// | + a2 * negative det(b1, b3 ; c1, c3)  |
        /// | + a3 * det(b1, b2 ; c1, c2)|
        /// +-----------------------------+
        /// ]]>
        ///
        /// Algorithm Outline
        /// First, create the matrix of tic-tac-toe minor matrices (determinants of matrices
        /// that left over when you remove 1 row and 1 column of the original matrix):
        ///
        /// a1 × X1 − a2 × X2 + a3 × X3
        ///
        /// Next, create the cofactor matrix by applying the following rule to each entry in the minor matrix:
        ///
        /// Keep the sign of the entry the same if the indices (row and column numbers) of the entry add to an even number.
        /// Change the sign of the entry if the indices of the entry add up to an odd number.
        ///
        /// Finally, take the cross product of the top row of the original matrix and the cofactor
        /// matrix to find the determinant for the original 3 X 3 matrix.
        /// </remarks>
        public static double Determinant3x3(double a1, double a2, double a3, double b1, double b2, double b3, double c1, double c2, double c3)
        {
            // Expansion along the top row: each of a1, a2 and a3 times the 2x2 minor left after
            // removing its row and column, with the middle term subtracted.
            return a1 * Determinant2x2(b2, b3, c2, c3) - a2 * Determinant2x2(b1, b3, c1, c3) + a3 * Determinant2x2(b1, b2, c1, c2);
        }
        #endregion
    }
}
