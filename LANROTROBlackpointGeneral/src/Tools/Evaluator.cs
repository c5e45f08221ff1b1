namespace LANROTROBlackpointGeneral.Tools
{
    using System;
    using System.Data;
    using System.Globalization;

    using LANROTROBlackpointGeneral.ErrorControls;

    /// <summary>
    /// Evaluates the arithmetic of calc-rule formulas and solved option strings once their names
    /// have been replaced by values: numbers, + - * / %, parentheses, comparisons and AND/OR/NOT, as
    /// DataTable expressions read them.
    /// </summary>
    public static class Evaluator
    {
        private static readonly DataTable _calculator = new DataTable("Evaluator");

        /// <summary>
        /// Value of the expression; throws when it is empty or cannot be evaluated.
        /// </summary>
        public static double EvalToDouble(string expression)
        {
            if (string.IsNullOrWhiteSpace(expression))
            {
                throw new ArgumentException("The expression is empty.", nameof(expression));
            }

            object value;
            lock (_calculator)
            {
                value = _calculator.Compute(expression, string.Empty);
            }
            if (value == null || value == DBNull.Value)
            {
                throw new FormatException(string.Format("'{0}' has no value.", expression));
            }
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Value of the expression, or 0 with success false when it cannot be evaluated.
        /// </summary>
        public static double EvalToDouble(string expression, out bool success)
        {
            try
            {
                double value = EvalToDouble(expression);
                success = !double.IsNaN(value) && !double.IsInfinity(value);
                return success ? value : 0;
            }
            catch (Exception)
            {
                success = false;
                return 0;
            }
        }

        /// <summary>
        /// Stores the value of the expression in value and returns true. An empty expression leaves
        /// value as it is and returns allowEmpty; a zero result is refused unless allowZero. A
        /// refused or failed expression leaves value as it is, and is logged when logErrors is set.
        /// </summary>
        public static bool EvalToDouble(ref double value, string expression, bool logErrors, bool allowZero, bool allowEmpty)
        {
            if (string.IsNullOrWhiteSpace(expression))
            {
                return allowEmpty;
            }

            bool success;
            double result = EvalToDouble(expression, out success);
            if (success && (allowZero || result != 0))
            {
                value = result;
                return true;
            }

            if (logErrors)
            {
                ErrorLog.CreateEntryAndNotify(eErrorType.Warning, "EVALUATOR", "EvalToDouble", string.Format("Cannot use the value of '{0}'.", expression));
            }
            return false;
        }

        /// <summary>
        /// Value of the expression rounded to a whole number; 0 with success false when it cannot
        /// be evaluated.
        /// </summary>
        public static int EvalToInteger(string expression, ref bool success)
        {
            return Convert.ToInt32(EvalToDouble(expression, out success));
        }

        /// <summary>
        /// True when the formula evaluates once every parameter of the view (rows with Name and
        /// Value, longest name first) is replaced by its value; a parameter without a value counts
        /// as 1. A formula that uses a name not in the view does not evaluate.
        /// </summary>
        public static bool IsValidRule(string formula, DataView parameters)
        {
            string test = formula;
            if (parameters != null)
            {
                foreach (DataRowView parameter in parameters)
                {
                    string value = parameter["Value"].ToString();
                    test = test.Replace(parameter["Name"].ToString(), string.IsNullOrEmpty(value) ? "1" : value);
                }
            }

            bool success;
            EvalToDouble(test, out success);
            return success;
        }
    }
}
