using System;
using VelnoVex.Settings;
using LANROTROBlackpointGeneral.Tools;
using LANROTROBlackpointGeneral;
using System.Data;
using VelnoVex;
using System.Windows.Forms;

namespace CynoVia.Tools
{
    /// <summary>
    /// Security Tools for checking for permissions
    /// </summary>
    public static class PermissionTools
    {

        /// <summary>
        /// The permissions data table
        /// </summary>
        private static DataSet securityDataset;

        /// <summary>
        /// Determines whether [is security turned on].
        /// </summary>
        /// <returns><c>true</c> if [is security turned on]; otherwise, <c>false</c>.</returns>
        public static bool IsSecurityTurnedOn()
        {
            // The company setting decides this each time; nothing is cached.
            return GeneralSettings.GetCompanySettingValue<bool>(Definitions.CompanySettingsKey.ENABLE_SECURITY);
        }

        /// <summary>
        /// Determines whether the specified security key is allowed to do that action.
        /// </summary>
        /// <param name="securityKeyToCheck">The security key to check.</param>
        /// <returns><c>true</c> if has user permission the specified security key; otherwise, <c>false</c>.</returns>
        public static bool HasPermission(PermissonKeys.SecurityKey securityKeyToCheck)
        {
            if (!IsSecurityTurnedOn())
            {
                // With security off, every key is allowed and no security data is loaded.
                return true;
            }

            return HasUserPermission(securityKeyToCheck);
        }

        /// <summary>
        /// Determines whether [has user permission] [the specified security key to check].
        /// </summary>
        /// <param name="securityKeyToCheck">The security key to check.</param>
        /// <returns><c>true</c> if [has user permission] [the specified security key to check]; otherwise, <c>false</c>.</returns>
        public static bool HasUserPermission(PermissonKeys.SecurityKey securityKeyToCheck)
        {
            //By default deny permission
            bool returnValue = false;

            // Laad windows user authentication in the USer Security check
            MasterData.LoadSecurityData();

            // Security data is reloaded on every call.
            securityDataset = MasterData.SecurityDataSet;

            if (securityDataset.Tables.Count == 0)
            {
                // An empty dataset means deny, with a message box shown.
                MessageBox.Show("Problems loading security tables!");
                return false;
            }

            string windowsUserName = WebTools.GetWindowsUserName();

            int userId = -1;
            // User names are compared in upper case, so case differences still match; the first
            // matching row wins.
            for (int i = 0; i < securityDataset.Tables["SecurityUsers"].Rows.Count; i++)
            {
                if(securityDataset.Tables["SecurityUsers"].Rows[i]["WindowsUserName"].ToString().ToUpper().Equals(windowsUserName.ToUpper()))
                {
                    userId = Convert.ToInt32(securityDataset.Tables["SecurityUsers"].Rows[i]["UserID"]);
                    break;
                }
            }
            // A Windows user not listed gets no permissions.
            if (userId == -1)
            {
                return false;
            }
            // Find needs a primary key on SecurityUsers, and relation "r1" must link users to
            // their type rows.
            DataRow userDataRow = securityDataset.Tables["SecurityUsers"].Rows.Find(userId);

            DataRow[] userSubRows = userDataRow.GetChildRows("r1");

            foreach (DataRow userSubRow in userSubRows)
            { 
                /// Element found, dig more

                int securityTypeId = System.Convert.ToInt32(userSubRow["TypeID"]);

                // The same applies to SecurityTypes and relation "r2" from types to permission
                // keys.
                DataRow typeDataRow = securityDataset.Tables["SecurityTypes"].Rows.Find(securityTypeId);
                
                DataRow[] typeSubRows = typeDataRow.GetChildRows("r2");

                foreach (DataRow typeSubRow in typeSubRows)
                {
                    /// Element found, dig more

                    string securityPermissionKey = typeSubRow["PermissionKey"].ToString();
                    
                    /// Admin
                    if (securityPermissionKey.Equals(PermissonKeys.SecurityKey.ADMIN.ToString("G")))
                    {
                        // An ADMIN key grants every permission.
                        returnValue = true;
                        return returnValue;
                    }
                    else if (securityPermissionKey.Equals(securityKeyToCheck.ToString("G")))
                    {
                        returnValue = true;
                        return returnValue;
                    }
                }
            }
             
            return returnValue;
        }

        /// <summary>
        /// The permission keys
        /// </summary>
        public static class PermissonKeys
        {
            /// <summary>
            /// The security keys
            /// </summary>
            public enum SecurityKey
            {
                /// <summary>
                /// Keys are compared by enum name, so renaming a member breaks matching with stored
                /// PermissionKey values.
                /// </summary>
                ADMIN = 0,
            }
        }
        
    }

}
