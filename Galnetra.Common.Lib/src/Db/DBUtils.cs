using System;
using System.Data.Common;

namespace Galnetra.Common.Lib.Db
{
    /// <summary>
    /// Helpers for converting database values and testing connections.
    /// </summary>
    public class DBUtils
    {
        /// <summary>
        /// provider string
        /// </summary>
        public const string PROVIDERSTRING = "FirebirdSql.Data.FirebirdClient";

        /// <summary>
        /// private constructor
        /// </summary>
        private DBUtils()
        {}//empty constructor

        /// <summary>
        /// converts db value to int value
        /// </summary>
        /// <returns> int representation of the number field </returns>
        public static int DbIntValue(Object field)
        {
            // The comparison is by reference against the DBNull singleton, so a C# null is not
            // DBNull and fails in the cast. Unboxing needs the exact type, so a boxed long or
            // short throws InvalidCastException.
            if (field != System.DBNull.Value)
            {
                return (int)field;
            }
            else
                return 0;
        }

        /// <summary>
        /// converts db value to short value
        /// </summary>
        /// <returns> short representation of the number field </returns>
        public static short DbShortValue(Object field)
        {
            int value;
            
            // Unboxes as short, widens to int and narrows back, so no value is lost.
            if (field != System.DBNull.Value)
                value = (short)field;
            else
                value = 0;

            return (short)value;
        }
        /// <summary>
        /// converts db value to double value
        /// </summary>
        /// <returns> double representation of the number field </returns>
        public static double DbDoubleValue(Object field)
        {
            // Only a boxed double unboxes here. A float or decimal field throws
            // InvalidCastException.
            if (field != System.DBNull.Value)
                return (double)field;

            return 0;
        }
        /// <summary>
        /// converts db value to decimal
        /// </summary>
        /// <returns> decimal representation of the number field </returns>
        public static decimal DbDecimalValue(Object field)
        {
            if (field != System.DBNull.Value)
                return (decimal)field;
            return 0;
        }
        /// <summary>
        /// converts db value to DateTime
        /// </summary>
        /// <returns> DateTime representation of the DateTime field </returns>
        public static DateTime DbDateTimeValue(Object field)
        {
            // Callers test for DateTime.MinValue to detect a missing date.
            if (field != System.DBNull.Value)
                return (DateTime)field;

            // when no date, use a smallest datetime (1-1-0001 12:00:00 AM)
            return DateTime.MinValue;
        }
        /// <summary>
        /// converts db value to a nullable DateTime
        /// </summary>
        /// <returns> DateTime? representation of the DateTime field </returns>
        public static DateTime? DbDateTimeValueNull(Object field)
        {
            DateTime? value;
            value = null;

            if (field != System.DBNull.Value)
                value = (DateTime)field;

            // when no date, return a null value to denote no data stored.
            return value;
        }

        public static string DbDateTimeToShortDateStringValue(Object field)
        {
            // The format follows the current culture. DBNull gives an empty string.
            if (field != System.DBNull.Value)
                return ((DateTime)field).ToShortDateString();
            return "";
        }

        /// <summary>
        /// converts db value to Bool
        /// </summary>
        /// <returns> Bool representation of the Bool field </returns>
        public static bool DbBoolValue(Object field)
        {
            // Only exactly "T" is true, so "t", "1" and "Y" are false. DBNull gives "" and
            // therefore false, and null throws.
            return field.ToString() == "T";
        }

        /// <summary>
        /// converts the current mobile service provider to the int value
        /// </summary>
        /// <param name="mobileServiceProvider"></param>
        /// <returns></returns>
        public static Object MobileServiceProviderToInt(string mobileServiceProvider)
        {
            Object intValue = null;

            // Matching ignores case, and an unknown name returns null rather than a number. This
            // table and IntToMobileServiceProvider must stay in step.
            switch (mobileServiceProvider.ToUpper())
            {
                case "NEXTEL": intValue = (int)0; break;
                case "CINGULAR": intValue = (int)1; break;
                case "TMOBILE": intValue = (int)2; break;
                case "VERIZON": intValue = (int)3; break;
                case "SPRINT": intValue = (int)4; break;
                default: intValue = null; break;
            }
            
            return intValue;
        }
        /// <summary>
        /// converts the current int value to the match mobile service provider
        /// </summary>
        /// <param name="mobileServiceProvider"></param>
        /// <returns></returns>
        public static string IntToMobileServiceProvider(Int32 mobileServiceProvider)
        {
            string strMobileProvider = "";
            
            switch (mobileServiceProvider)
            {
                // Any other number returns an empty string. A round trip normalises case, so
                // "tmobile" becomes 2 and then "TMobile".
                case 0: strMobileProvider = "Nextel"; break;
                case 1: strMobileProvider = "Cingular"; break;
                case 2: strMobileProvider = "TMobile"; break;
                case 3: strMobileProvider = "Verizon"; break;
                case 4: strMobileProvider = "Sprint"; break;
            }

            return strMobileProvider;
        }

        public static bool TestConnection(string connectionString)
        {
            bool databaseConnectionWorks = true;

            DbConnection connPicklist = null;
            
            // GetFactory is outside the try, so an unregistered provider throws instead of
            // returning false.
            connPicklist = DbProviderFactories.GetFactory(PROVIDERSTRING).CreateConnection();
            connPicklist.ConnectionString = connectionString;
            try
            {
                // Any failure to open counts as a failed test. The connection is closed
                // immediately after opening.
                connPicklist.Open();
                connPicklist.Close();
            }
            catch
            {
                databaseConnectionWorks = false;
            }
            return databaseConnectionWorks;
        }

        public static string GetPOStatusDesc(int poStatusCode)
        {
            string strStatusDesc = "";

            // Code 3, and any other code not listed, gives an empty string.
            switch (poStatusCode)
            {
                case 1: strStatusDesc = "Issued"; break;
                case 2: strStatusDesc = "Sent"; break;
                case 4: strStatusDesc = "Approved"; break;
                case 5: strStatusDesc = "Cancelled"; break;
            }

            return strStatusDesc;
        }
        
    }
}
