using System;
using System.ComponentModel;
using System.Threading;

namespace RenviNix.Geometry
{
    /// <summary>
    /// Represents a range of values.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Interval
    {
        #region Member variables
        // Minimum value for the range.
        double _Minimum;
        // Maximum value for the range.
        double _Maximum;
        #endregion
        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public Interval() { }

        /// <summary>
        /// Creates an <see cref="Interval"/> with the specified minimum and maximum values.
        /// </summary>
        /// <param name="minimum">The interval minimum value.</param>
        /// <param name="maximum">The interval maximum value.</param>
        public Interval(double minimum, double maximum)
        {
            _Minimum = minimum;
            _Maximum = maximum;
            // The ends may be given in either order; new Interval(5, 2) holds (2, 5).
            EnforceOrder();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="interval"></param>
        public Interval(Interval interval)
        {
            // The ends are copied as they stand, without enforcing order, so an unordered source
            // gives an unordered copy.
            _Minimum = interval.Minimum;
            _Maximum = interval.Maximum;
        }

        /// <summary>
        /// Ensures that <see cref="Minimum"/> is less than or equal to <see cref="Maximum"/>.
        /// </summary>
        public void EnforceOrder()
        {
            // Only a strictly greater minimum triggers the swap; equal ends are a valid
            // zero-length interval. A NaN end never compares greater, so it is left in place.
            if (_Minimum > _Maximum)
            {
                double tempInterval = _Minimum;
                _Minimum = _Maximum;
                _Maximum = tempInterval;
            }
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Converts an instance to its text representation.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents an <see cref="Interval"/>.</returns>
        public override string ToString()
        {
            // Each end is formatted with the current thread's culture, so the text is not
            // culture-invariant: with a comma decimal separator, (0.5, 1.5) prints as "(0,5,
            // 1,5)".
            return string.Format("({0}, {1})", _Minimum.ToString(Thread.CurrentThread.CurrentCulture.NumberFormat), _Maximum.ToString(Thread.CurrentThread.CurrentCulture.NumberFormat));
        }
        #endregion
        #region Public properties
        /// <summary>
        /// Gets or sets the minimum value of the <see cref="Interval"/>.
        /// Does not enforce order, an <see cref="Interval"/> can have a non-zero negative length.
        /// </summary>
        public double Minimum
        {
            get { return _Minimum; }
            // The setters do not reorder. While Minimum is greater than Maximum, Length, MidPoint,
            // Contains, Enlarge and IntersectWith throw, so call EnforceOrder after setting both
            // ends.
            set { _Minimum = value; }
        }

        /// <summary>
        /// Gets or sets the maximum value of the <see cref="Interval"/>.
        /// Does not enforce order, an <see cref="Interval"/> can have a non-zero negative length.
        /// </summary>
        public double Maximum
        {
            get { return _Maximum; }
            set { _Maximum = value; }
        }

        /// <summary>
        /// Gets the length of the interval.
        /// </summary>
        /// <exception cref="InvalidOperationException">Condition: <see cref="Minimum"/> should not be greater than <see cref="Maximum"/>.</exception>
        public double Length
        {
            get
            {
                // The setters allow Minimum above Maximum, so this check throws rather than
                // returning a negative length.
                if (_Minimum > _Maximum)
                {
                    throw new InvalidOperationException("Minimum should not be greater than Maximum");
                }
                return _Maximum - _Minimum;
            }
        }

        /// <summary>
        /// Gets the midpoint of the interval.
        /// </summary>
        /// <exception cref="InvalidOperationException">Condition: <see cref="Minimum"/> should not be greater than <see cref="Maximum"/>.</exception>
        public double MidPoint
        {
            get
            {
                if (_Minimum > _Maximum)
                {
                    throw new InvalidOperationException("Minimum should not be greater than Maximum");
                }
                return (_Minimum + _Maximum) / 2d;
            }
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Finds the interval of intersection (overlap) between two intervals and within a given tolerance.
        /// </summary>
        /// <param name="interval">The second interval.</param>
        /// <param name="tolerance">The tolerance to consider.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentException">Condition: <paramref name="interval"/> is not valid.</exception>
        /// <exception cref="InvalidOperationException">Condition: <see cref="Minimum"/> should not be greater than <see cref="Maximum"/>.</exception>
        public Interval IntersectWith(Interval interval, double tolerance)
        {
            if (interval == null)
            {
                throw new ArgumentNullException("interval");
            }
            // The argument is checked before this instance, so when both are unordered the
            // ArgumentException is the one thrown.
            if (interval._Minimum > interval._Maximum)
            {
                throw new ArgumentException("Minimum should not be greater than Maximum", "interval");
            }
            if (_Minimum > _Maximum)
            {
                throw new InvalidOperationException("Minimum should not be greater than Maximum");
            }
            // Return null if there is no intersection between the intervals.
            if (_Minimum > interval._Maximum + tolerance || _Maximum < interval._Minimum - tolerance)
            {
                // A null result means no overlap even with the tolerance applied, so callers must
                // check for it.
                return null;
            }
            // Reaching here, the gap between the intervals is at most tolerance. If they overlap,
            // min <= max and the result is the overlap. If they are apart by less than tolerance,
            // min > max and the constructor swaps them, so the result is the gap: (0, 1) and
            // (1.05, 2) with tolerance 0.1 give (1, 1.05). Touching intervals (0, 1) and (1, 2)
            // give the zero-length (1, 1).
            double min = Math.Max(_Minimum, interval._Minimum);
            double max = Math.Min(_Maximum, interval._Maximum);
            return new Interval(min, max);
        }

        /// <summary>
        /// Checks if two intervals are equal.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns></returns>
        /// <remarks>This operator compares the minimum and maximum values of the intervals.It does not actually calculate and compare their lengths.</remarks>
        public static bool operator ==(Interval lhs, Interval rhs)
        {
            bool ret;
            // Two null references count as equal; a single null is never equal to an instance.
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
            {
                ret = true;
            }
            else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            {
                ret = false;
            }
            else
            {
                // Each end is compared with a fixed absolute tolerance of 0.0001, independent of
                // any tolerance used elsewhere. (0, 1) and (0.00005, 1) are equal; (0, 1) and
                // (0.0002, 1) are not.
                ret = (Math.Abs(lhs.Minimum - rhs.Minimum) < 0.0001 &&
                   Math.Abs(lhs.Maximum - rhs.Maximum) < 0.0001);
            }
            return ret;
        }

        /// <summary>
        /// Determines wheather the specified <see cref="object"/> is equal to the current <see cref="Interval"/>.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with the current <see cref="Interval"/>.</param>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="object"/> is equal to the current <see cref="Interval"/>; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            Interval intvl;
            intvl = obj as Interval;
            if (intvl == null) return false;
            return this == intvl;
        }

        /// <summary>
        /// Computes the HashCode for the current <see cref="Interval"/>.
        /// </summary>
        /// <returns>A number that is the same for every instance, since equality uses a tolerance.</returns>
        public override int GetHashCode()
        {
            // Equality compares ends within a tolerance and is not transitive, so only a constant
            // hash code stays consistent with Equals.
            return 0;
        }

        /// <summary>
        /// Checks if two intervals are unequal.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns></returns>
        /// <remarks>This operator compares the minimum and maximum values of the intervals.It does not actually calculate and compare their lengths.</remarks>
        public static bool operator !=(Interval lhs, Interval rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Checks if the specified <see cref="double"/> value is within this interval.
        /// </summary>
        /// <param name="value">The <see cref="double"/> value to compare with interval ends.</param>
        /// <param name="tolerance">The tolerance for comparison.</param>
        /// <returns>
        /// <see langword="true"/> if <paramref name="value"/> is within this interval; otherwise, <see langword="false"/>.
        /// </returns>
        /// <exception cref="InvalidOperationException">Condition: <see cref="Minimum"/> should not be greater than <see cref="Maximum"/>.</exception>
        public bool Contains(double value, double tolerance)
        {
            if (_Minimum > _Maximum)
            {
                throw new InvalidOperationException("Minimum should not be greater than Maximum");
            }
            bool ret = false;
            // Exact containment, both ends included, is tested first. The tolerance is consulted
            // only for values outside the ends.
            if (value >= _Minimum && value <= _Maximum)
            {
                ret = true;
            }
            else if (RenviNix.Geometry.Tolerance.CompareDouble(value, _Maximum, tolerance) == 0 ||
                RenviNix.Geometry.Tolerance.CompareDouble(value, _Minimum, tolerance) == 0)
            {
                // Reached only for a value outside the ends for which Tolerance.CompareDouble
                // returns 0 against either end with the given tolerance.
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Expands the interval by specified value in both directions.
        /// </summary>
        /// <param name="value">The <see cref="double"/> value by which interval is to be expanded.</param>
        /// <exception cref="InvalidOperationException">Condition: <see cref="Minimum"/> should not be greater than <see cref="Maximum"/>.</exception>
        public void Enlarge(double value)
        {
            if (_Minimum > _Maximum)
            {
                throw new InvalidOperationException("Minimum should not be greater than Maximum");
            }
            // A negative value shrinks the interval. Shrinking past the midpoint crosses the ends,
            // and EnforceOrder then swaps them: (0, 10) enlarged by -6 becomes (6, 4) and ends as
            // (4, 6).
            _Minimum -= value;
            _Maximum += value;
            EnforceOrder();
        }
        #endregion
    }
}
