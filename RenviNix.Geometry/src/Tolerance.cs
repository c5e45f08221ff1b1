/*
 * Holds process-wide tolerances and a unit factor used to compare distances, normalised values and
 * angles, and to convert between model units and metres, millimetres or inches. SetTolerance
 * replaces the comparison tolerance and unit factor and derives the squared and normalised values
 * from them. SaveState snapshots all five settings and restores them when disposed, so temporary
 * changes can be wrapped in a using block. The Compare methods return 0 inside a tolerance and
 * otherwise the sign of the difference, and Rounding rounds half away from zero in decimal
 * arithmetic.
 */
using System;

namespace RenviNix.Geometry
{
    public static class Tolerance
    {
        /// <summary>
        /// Pi/720 radians is a quarter of a degree.
        /// </summary>
        public const double AngleTolerance = Math.PI / 720.0;

        #region Implementation

        private static double _comparisonTolerance = 0.0001;
        private static double _comparisonToleranceSquared = 0.00000001;
        private static double _normalisedTolerance = 0.000000001;
        private static double _normalisedToleranceSquared = _normalisedTolerance*_normalisedTolerance;

        #endregion Implementation

        #region SavedState

        /// <summary>
        /// Dispose writes back the values captured at construction, undoing any SetTolerance call
        /// made in between; nested saves restore correctly only when disposed in reverse order.
        /// </summary>
        private class SavedStateData : IDisposable
        {
            private double _comparisonTolerance;
            private double _comparisonToleranceSquared;
            private double _normalisedTolerance;
            private double _normalisedToleranceSquared;
            private double _convertFromMetreFactor;

            public SavedStateData()
            {
                _comparisonTolerance = Tolerance._comparisonTolerance;
                _comparisonToleranceSquared = Tolerance._comparisonToleranceSquared;
                _normalisedTolerance = Tolerance._normalisedTolerance;
                _normalisedToleranceSquared = Tolerance._normalisedToleranceSquared;
                _convertFromMetreFactor = Tolerance._convertFromMetreFactor;
            }

            public void Dispose()
            {
                Tolerance._comparisonTolerance = _comparisonTolerance;
                Tolerance._comparisonToleranceSquared = _comparisonToleranceSquared;
                Tolerance._normalisedTolerance = _normalisedTolerance;
                Tolerance._normalisedToleranceSquared = _normalisedToleranceSquared;
                Tolerance._convertFromMetreFactor = _convertFromMetreFactor;
            }
        }

        #endregion

        #region Public static members

        /// <summary>
        /// Number of model units per metre: 1.0 means model units are metres and 1000.0 means
        /// millimetres.
        /// </summary>
        private static double _convertFromMetreFactor = 1.0;

        public static IDisposable SaveState()
        {
            return new SavedStateData();
        }

        public static double ComparisonTolerance
        { get { return _comparisonTolerance; } }

        public static double NormalisedTolerance
        { get { return _normalisedTolerance; } }

        public static double ConvertFromMetreFactor
        { get { return _convertFromMetreFactor; } }

        /// <summary>
        /// Both arguments must be positive. With 0.01, the squared tolerance becomes 0.0001 and the
        /// normalised tolerance 0.01 / 1e6 = 1e-8.
        /// </summary>
        public static void SetTolerance(double comparisonTolerance, double convertFromMetreFactor)
        {
            if (comparisonTolerance <= 0.0) throw new ArgumentOutOfRangeException("comparisonTolerance", comparisonTolerance, Resource.ComparisonToleranceTooSmall);
            if (convertFromMetreFactor <= 0.0) throw new ArgumentOutOfRangeException("convertFromMetreFactor", convertFromMetreFactor, Resource.ConvertFactorTooSmall);

            _comparisonTolerance = comparisonTolerance;
            _comparisonToleranceSquared = _comparisonTolerance*_comparisonTolerance;
            _convertFromMetreFactor = convertFromMetreFactor;
            _normalisedTolerance = _comparisonTolerance / 1000000.0;
            _normalisedToleranceSquared = _normalisedTolerance*_normalisedTolerance;
        }

        public static double ConvertFromMetres(double distance)
        {
            return distance * _convertFromMetreFactor;
        }

        public static double ConvertToMetres(double distance)
        {
            return distance / _convertFromMetreFactor;
        }

        public static double ConvertToMetresSquared(double area)
        {
            return area / (_convertFromMetreFactor * _convertFromMetreFactor);
        }

        /// <summary>
        /// Converts to metres first, then divides by 0.0254 metres per inch: with factor 1000, 254
        /// units gives 0.254 m and then 10 inches.
        /// </summary>
        public static double ConvertToInches(double distance)
        {
            return ConvertToMetres(distance) / 0.0254;
        }

        public static double ConvertToMilliMetres(double distance)
        {
            return distance / _convertFromMetreFactor * 1000.0;
        }

        public static double ConvertFromInches(double distance)
        {
            return ConvertFromMetres(distance * 0.0254);
        }

        public static double ConvertFromMilliMetres(double distance)
        {
            return ConvertFromMetres(distance / 1000.0);
        }

        /// <summary>
        /// The test is strict: with the default 0.0001, 0.00005 is near zero but 0.0001 is not.
        /// </summary>
        public static bool IsNearZero(double distance)
        {
            return Math.Abs(distance) < _comparisonTolerance;
        }

        /// <summary>
        /// Unlike the one-argument form, this tolerance is given in metres and scaled to model
        /// units, and a value equal to it counts as near zero.
        /// </summary>
        public static bool IsNearZero(double distance, double comparisonToleranceInMetres)
        {
            return Math.Abs(distance) <= ConvertFromMetres(comparisonToleranceInMetres);
        }

        /// <summary>
        /// Compares a squared length against the squared tolerance, so callers can skip the square
        /// root.
        /// </summary>
        public static bool IsNearZeroSquared(double distance)
        {
            return Math.Abs(distance) < _comparisonToleranceSquared;
        }

        public static bool IsNormalNearZero(double normal)
        {
            return Math.Abs(normal) < _normalisedTolerance;
        }

        public static bool IsNormalNearZeroSquared(double normalSquared)
        {
            return Math.Abs(normalSquared) < _normalisedToleranceSquared;
        }

        /// <summary>
        /// Accepts values from zero to one, widened on both sides by the normalised tolerance.
        /// </summary>
        public static bool IsValidNormal(double v)
        {
            return -_normalisedTolerance <= v && v <= 1.0 + _normalisedTolerance;
        }

        /// <summary>
        /// With the default tolerance, Compare(1.00005, 1.0) is 0 and Compare(1.001, 1.0) is 1.
        /// </summary>
        public static int Compare(double distanceOne, double distanceTwo )
        {
	        if (IsNearZero(distanceOne - distanceTwo)) return(0);
	        else if (distanceOne > distanceTwo) return(1);
	        else return(-1);
        }

        public static int Compare(double distanceOne, double distanceTwo, double comparisonToleranceInMetres)
        {
            if (IsNearZero(distanceOne - distanceTwo, comparisonToleranceInMetres)) return (0);
            else if (distanceOne > distanceTwo) return (1);
            else return (-1);
        }

        public static int CompareDouble(double valueOne, double valueTwo)
        {
            // A difference smaller in magnitude than double.Epsilon can only be zero, so this
            // overload returns 0 only for exactly equal values.
            return CompareDouble(valueOne, valueTwo, double.Epsilon);
        }

        public static int CompareDouble(double valueOne, double valueTwo, double comparisonTolerance)
        {
	        if (Math.Abs(valueOne - valueTwo) < comparisonTolerance)
	        {
		        return(0);
	        }
	        else if (valueOne > valueTwo)
	        {
		        return(1);
	        }
	        else
	        {
		        return(-1);
            }
        }

        /// <summary>
        /// Angles are in radians and count as equal within a quarter degree.
        /// </summary>
        public static int CompareAngle(double angleOne, double angleTwo)
        {
	        return(CompareDouble(angleOne, angleTwo, AngleTolerance));
        }

        /// <summary>
        /// Scales by ten per decimal place, adds or subtracts 0.5 by sign, truncates and scales
        /// back: 2.345 to two places gives 234.5, 235.0, 235, then 2.35, and -2.345 gives -2.35.
        /// Converting NaN, infinity or a double outside the decimal range throws OverflowException,
        /// as can the scaling loop for large values.
        /// </summary>
        public static decimal Rounding(double numberToRound, int numberOfDecimals)
        {
	        if (numberOfDecimals < 0)
	        {
		        throw new ArgumentOutOfRangeException(Resource.NumberOfDecimals, Resource.DecinmalPlacesTooSmall);
	        }

	        decimal adjustedNumber = (decimal)numberToRound;

	        for(int i = 1; i <= numberOfDecimals; i++)
	        {
		        adjustedNumber *= 10;
	        }

	        if (adjustedNumber < 0)
	        {
		        adjustedNumber -= 0.5m;
	        }
	        else
	        {
		        adjustedNumber += 0.5m;
	        }

            adjustedNumber = decimal.Truncate(adjustedNumber);

	        for (int i = 1; i <= numberOfDecimals; i++)
	        {
		        adjustedNumber /= 10;
	        }

	        return(adjustedNumber);
        }

        #endregion Public static members
    }
}
