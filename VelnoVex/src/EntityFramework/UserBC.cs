using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System.Collections.Generic;

namespace VelnoVex.EntityFramework
{
    /// <summary>
    /// Business component for users, built on its own UserDAC rather than a shared context.
    /// </summary>
    public class UserBC
    {
        private UserDAC _dac;

        public UserBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new UserDAC();
        }

        public void Create(User user)
        {
            _dac.Create(user);
        }

        /// <summary>
        /// Returns the existing user with this name, or creates and saves a new one; a new user is
        /// saved at once, so the caller gets it back already stored, or null when the save fails.
        /// </summary>
        public User CreateOrAttach(string userName)
        {
            var user = Read(userName);
            if (user != null) return user;
            user = new User { Name = userName };
            Create(user);
            if (!SaveChanges()) return null;
            return user;
        }

        public User Read(int userID)
        {
            return _dac.Read(user => user.UserID == userID);
        }

        public User Read(string userName)
        {
            return _dac.Read(user => user.Name == userName);
        }

        public IEnumerable<User> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(User user)
        {
            _dac.Update(user);
        }

        public void Delete(User user)
        {
            _dac.Delete(user);
        }

        /// <summary>
        /// Passes on the DAC result, so persistence failures show up in the returned Result.
        /// </summary>
        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
