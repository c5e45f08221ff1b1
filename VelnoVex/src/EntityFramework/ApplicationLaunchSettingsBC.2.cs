/*
 * Wraps an ApplicationLaunchSettingsDAC built over the caller's ricEntities context and hands
 * every call to it unchanged. Settings can be read by numeric launch ID or by application name,
 * and SaveChanges returns the DAC's Result.
 */
using System.Collections.Generic;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class ApplicationLaunchSettingsBC
    {
        private ricEntities _ric;
        private ApplicationLaunchSettingsDAC _dac;

        public ApplicationLaunchSettingsBC(ricEntities ric)
        {
            _ric = ric;
            ResetDAC();
        }

        private void ResetDAC()
        {
            // Builds a new DAC on the same context; only the constructor calls it.
            _dac = new ApplicationLaunchSettingsDAC(_ric);
        }

        public void Create(ApplicationLaunchSettings applicationLaunchSetting)
        {
            _dac.Create(applicationLaunchSetting);
        }

        public ApplicationLaunchSettings Read(int applicationLaunchID)
        {
            // The int overload matches ApplicationLaunchID. The string overload below matches
            // ApplicationName against the name as given, with no trimming or case change here.
            return _dac.Read(a => a.ApplicationLaunchID == applicationLaunchID);
        }

        public ApplicationLaunchSettings Read(string applicationName)
        {
            return _dac.Read(a => a.ApplicationName == applicationName);
        }

        public IEnumerable<ApplicationLaunchSettings> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(ApplicationLaunchSettings applicationLaunchSetting)
        {
            _dac.Update(applicationLaunchSetting);
        }

        public void Delete(ApplicationLaunchSettings applicationLaunchSetting)
        {
            _dac.Delete(applicationLaunchSetting);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }

        /// <summary>
        /// Empty body: the context passed in is not disposed here and stays the caller's
        /// responsibility.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
