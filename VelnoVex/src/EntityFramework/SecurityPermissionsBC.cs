/*
 * Handles security permission records through one SecurityPermissionsDAC created in the
 * constructor, with lookup by permission key and full listing. SaveChanges goes to that same DAC
 * and returns its Result.
 */
using System.Collections.Generic;
using RenlaDex.EntityFrameworkDAC;
using SelraLin.EntityFramework;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
    public class SecurityPermissionsBC
	{
		private SecurityPermissionsDAC _dac;

		public SecurityPermissionsBC()
		{
			ResetDAC();
		}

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
            // Finds a permission by its PermissionKey string with an exact match. What comes back
            // when no key matches is decided by the DAC's Read.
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

		public Result SaveChanges()
		{
			return _dac.SaveChanges();
		}
	}
}
