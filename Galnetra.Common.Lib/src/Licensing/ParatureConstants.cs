/*
 * Exposes fixed integer IDs, grouped by name prefix into account, product and customer entries,
 * plus one fixed string. Each one is a read-only static property that returns a literal.
 */
namespace Galnetra.Common.Lib.Licensing
{
    /// <summary>
    /// All 32 integer values are distinct, so they can serve as keys in one lookup without
    /// colliding; keep them distinct when adding entries. They are property getters rather than
    /// const fields, so callers read them at run time, and a changed value reaches other assemblies
    /// without recompiling them.
    /// </summary>
    public static class ParatureConstants
    {
        /// <summary>
        /// The sixteen ACCOUNT_ entries run from here to ACCOUNT_DATEMODIFIED. Most of their values
        /// lie between 8645 and 8829; ACCOUNT_BMTCLIENTPASSWORDID and ACCOUNT_DATEMODIFIED fall
        /// outside that range.
        /// </summary>
        public static int ACCOUNT_ADDRESSID
        {
            get { return 8645; }
        }

        public static int ACCOUNT_CITYID
        {
            get { return 8646; }
        }

        public static int ACCOUNT_STATEID
        {
            get { return 8734; }
        }

        public static int ACCOUNT_ZIPID
        {
            get { return 8648; }
        }


        public static int ACCOUNT_COUNTRY
        {
            get { return 8665; }
        }


        public static int ACCOUNT_PHONEID
        {
            get { return 8649; }
        }


        public static int ACCOUNT_FAXID
        {
            get { return 8650; }
        }

        public static int ACCOUNT_WEBSITEID
        {
            get { return 8732; }
        }

        public static int ACCOUNT_BMTCLIENTID
        {
            get { return 8667; }
        }


        public static int ACCOUNT_BMTCLIENTPASSWORDID
        {
            get { return 14108; }
        }

        public static int ACCOUNT_PRODUCTSDOR
        {
            get { return 8820; }
        }

        public static int ACCOUNT_WMSCONSULTANT
        {
            get { return 8824; }
        }


        public static int ACCOUNT_DBCONSULTANT
        {
            get { return 8825; }
        }

        public static int ACCOUNT_ACCOUNTINGCONSULTANT
        {
            get { return 8821; }
        }

        public static int ACCOUNT_SIC
        {
            get { return 8829; }
        }

        public static int ACCOUNT_DATEMODIFIED
        {
            get { return 22572; }
        }

        public static int PRODUCT_NUMLICENSESID
        {
            get { return 8669; }
        }

        public static int PRODUCT_DEMOEXPIRATIONID
        {
            get { return 15377; }
        }

        public static int CURRENT_WMSVERSION
        {
            get { return 111308; }
        }

        /// <summary>
        /// The CUSTOMER_ entries, with PRIMARY_CONTACT among them, run through to CUSTOMER_NOEMAIL,
        /// thirteen entries in all.
        /// </summary>
        public static int CUSTOMER_TITLE
        {
            get { return 8710; }
        }

        public static int CUSTOMER_ADDRESS
        {
            get { return 8651; }
        }


        public static int CUSTOMER_CITY
        {
            get { return 8736; }
        }

        public static int CUSTOMER_STATE
        {
            get { return 8735; }
        }

        public static int CUSTOMER_ZIP
        {
            get { return 8654; }
        }

        public static int CUSTOMER_PHONE
        {
            get { return 8655; }
        }

        public static int CUSTOMER_EXT
        {
            get { return 8704; }
        }

        public static int CUSTOMER_MOBILE
        {
            get { return 8708; }
        }

        public static int CUSTOMER_FAX
        {
            get { return 8656; }

        }


        public static int CUSTOMER_ADDINFO
        {
            get { return 8709; }
        }

        public static int PRIMARY_CONTACT
        {
            get { return 8742; }
        }

        public static int CUSTOMER_SAMEAS_ACCOUNT
        {
            get { return 9048; }

        }

        public static int CUSTOMER_NOEMAIL
        {
            get { return 25560; }
        }

        /// <summary>
        /// This is the only member that is not an integer; every caller gets the same literal
        /// string.
        /// </summary>
        public static string TOKEN
        {
            get { return "PARATURE_API_TOKEN_PLACEHOLDER"; }
        }




    }
}
