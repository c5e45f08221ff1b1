/*
 * Forwards security user create, read, update and delete calls to one SecurityUsersDAC, and
 * returns the DAC's Result from SaveChanges.
 */
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System.Collections.Generic;

namespace VelnoVex.EntityFramework
{
    public class SecurityUsersBC
    {
        /// <summary>
        /// Created in the constructor through ResetDAC and shared by every method.
        /// </summary>
        private SecurityUsersDAC _dac;

        public SecurityUsersBC() => ResetDAC();

        private void ResetDAC() => _dac = new SecurityUsersDAC();
        
        public void Create(SecurityUsers securityUser) => _dac.Create(securityUser);
        /// <summary>
        /// Looks up a single user by matching UserID to the given value.
        /// </summary>
        public SecurityUsers Read(int securityUserID) => _dac.Read(su => su.UserID == securityUserID);
        public IEnumerable<SecurityUsers> ReadAll() => _dac.ReadAll();
        public void Update(SecurityUsers securityUser) => _dac.Update(securityUser);
        public void Delete(SecurityUsers securityUser) => _dac.Delete(securityUser);
        public Result SaveChanges() => _dac.SaveChanges();
    }
}
