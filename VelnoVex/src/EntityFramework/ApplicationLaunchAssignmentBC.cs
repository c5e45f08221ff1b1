/*
 * Wraps an ApplicationLaunchAssignmentDAC built over the caller's ricEntities context and forwards
 * each create, read, update, delete and save call to it unchanged. Read fetches one assignment by
 * its ID, and SaveChanges passes back the DAC's Result as is.
 */
using System.Collections.Generic;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class ApplicationLaunchAssignmentBC
    {
        private ricEntities _ric;
        private ApplicationLaunchAssignmentDAC _dac;

        public ApplicationLaunchAssignmentBC(ricEntities ric)
        {
            _ric = ric;
            ResetDAC();
        }

        /// <summary>
        /// Builds a new DAC over the stored context; only the constructor calls it.
        /// </summary>
        private void ResetDAC()
        {
            _dac = new ApplicationLaunchAssignmentDAC(_ric);
        }

        public void Create(ApplicationLaunchAssignment applicationLaunchAssignment)
        {
            _dac.Create(applicationLaunchAssignment);
        }

        public ApplicationLaunchAssignment Read(int applicationLaunchAssignmentID)
        {
            // The lookup matches on ApplicationLaunchAssignmentID alone, and whatever the DAC
            // returns for no match is passed straight back.
            return _dac.Read(p => p.ApplicationLaunchAssignmentID == applicationLaunchAssignmentID);
        }

        public IEnumerable<ApplicationLaunchAssignment> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(ApplicationLaunchAssignment applicationLaunchAssignment)
        {
            _dac.Update(applicationLaunchAssignment);
        }

        public void Delete(ApplicationLaunchAssignment applicationLaunchAssignment)
        {
            _dac.Delete(applicationLaunchAssignment);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }

        /// <summary>
        /// Does nothing, so the ricEntities context passed to the constructor stays open and
        /// remains the caller's to dispose.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
