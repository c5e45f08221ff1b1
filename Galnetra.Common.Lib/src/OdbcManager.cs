using System;
using System.Runtime.InteropServices;

public class OdbcManager
    {
        const short ODBC_ADD_DSN = 1;        // Add data source
        const short ODBC_CONFIG_DSN = 2;     // Configure (edit) data source
        const short ODBC_REMOVE_DSN = 3;     // Remove data source
        const short ODBC_ADD_SYS_DSN = 4;        // add a system DSN
        const short ODBC_CONFIG_SYS_DSN = 5;     // Configure a system DSN
        const short ODBC_REMOVE_SYS_DSN = 6;     // remove a system DSN
        const int vbAPINull = 0;                 // NULL Pointer
        const string FIREBIRDDRIVER = "Firebird/InterBase(r) driver";

        // This is the declaration for the 
        // SQLConfigDataSource Windows API function.
        // More on this function can be found 
        // here http://msdn.microsoft.com/library/default.asp?url=/library/en-us/odbc/htm/odbcsqlconfigdatasource.asp
		[DllImport("ODBCCP32.dll")]
        public static extern bool SQLConfigDataSource(IntPtr parent, Int32 request, string driver, string attributes);

        [DllImport("ODBCCP32.dll")]
        public static extern int SQLGetPrivateProfileString(string lpszSection,
                                                            string lpszEntry,
                                                            string lpszDefault,
                                                            string RetBuffer,
                                                            int cbRetBuffer,
                                                            string lpszFilename);

        public void ConfigFirebirdDsn(string dsn, string dbPath)
        {
            // Each key=value pair ends in a null character. The null added when the string is
            // marshalled then closes the list with a second null.
            string attribute = "DSN=" + dsn + "\0";
            attribute += "Database=" + dbPath + "\0";
            attribute += "Nowait=YES\0";

            // Adds a system DSN, so the data source is visible to every user and to services, not
            // only to the current account.
            SQLConfigDataSource(IntPtr.Zero, ODBC_ADD_SYS_DSN, FIREBIRDDRIVER, attribute);
        }

        /// <summary>
        /// Only looks for the name in the "ODBC Data Sources" list of odbc.ini. The driver and
        /// database path are not compared.
        /// </summary>
        public bool CheckFirebirdDsn(string dsn)
        {
            string RetBuf = new string(' ', 200);
            // Any non-empty entry counts as present. The empty default makes a missing name return
            // 0.
            return SQLGetPrivateProfileString("ODBC Data Sources", dsn, "", RetBuf, 200, "odbc.ini") > 0;
        }
    }
