/*
 * Forwards SecurityUsers create, read, update, delete and save calls to the one SecurityUsersDAC
 * created by the constructor. Read finds a record by its integer UserID. Writes are not saved here
 * until SaveChanges, which passes false, is called.
 */
using System.Collections.Generic;
using SelraLin.Company;
using RenlaDex.EntityFrameworkDAC.Company;

namespace VelnoVex.Company
{
    public class SecurityUsersBC
    {
        /// <summary>
        /// Set once through ResetDAC in the constructor and used by every method.
        /// </summary>
        SecurityUsersDAC _dac;

        public SecurityUsersBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new SecurityUsersDAC();
        }

        public void Create(SecurityUsers securityUser)
        {
            _dac.Create(securityUser);
        }

        public SecurityUsers Read(int securityUserID)
        {
            // Compares UserID with the argument, for example UserID 3 for securityUserID 3.
            return _dac.Read(su => su.UserID == securityUserID);
        }

        public IEnumerable<SecurityUsers> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(SecurityUsers securityUser)
        {
            _dac.Update(securityUser);
        }

        public void Delete(SecurityUsers securityUser)
        {
            _dac.Delete(securityUser);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
    }
}
