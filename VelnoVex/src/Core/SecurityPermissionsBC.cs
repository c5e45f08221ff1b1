/*
 * Forwards SecurityPermissions create, read, update, delete and save calls to a
 * SecurityPermissionsDAC owned by the instance. A permission is found by its PermissionKey string
 * rather than a numeric id.
 */
using RenlaDex.EntityFrameworkDAC.Core;
using SelraLin.Core;
using System.Collections.Generic;

namespace VelnoVex.Core
{
    public class SecurityPermissionsBC
    {
        #region Variables and Properties

        /// <summary>
        /// Built by ResetDAC when the constructor runs and kept for the life of the object.
        /// </summary>
        private SecurityPermissionsDAC _dac;

        #endregion

        #region Constructors

        public SecurityPermissionsBC()
        {
            ResetDAC();
        }
        #endregion

        #region CRUD Methods
        private void ResetDAC()
        {
            _dac = new SecurityPermissionsDAC();
        }

        public void Create(SecurityPermissions securityPermission)
        {
            _dac.Create(securityPermission);
        }

        public SecurityPermissions Read(string securityPermissionKey)
        {
            // Compares the given key against PermissionKey and no other column.
            return _dac.Read(sp => sp.PermissionKey == securityPermissionKey);
        }

        public IEnumerable<SecurityPermissions> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(SecurityPermissions securityPermission)
        {
            _dac.Update(securityPermission);
        }

        public void Delete(SecurityPermissions securityPermission)
        {
            _dac.Delete(securityPermission);
        }

        /// <summary>
        /// None of the other methods call this, so it is the only way this class reaches the DAC's
        /// SaveChanges.
        /// </summary>
        public void SaveChanges()
        {
            _dac.SaveChanges();
        }
        #endregion
    }
}
