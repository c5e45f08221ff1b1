/*
 * Wraps a data-access object for application launch settings. Create, Update and Delete only queue
 * changes, and SaveChanges commits them. SaveCreateUpdateLaunchSetting is different: it copies
 * name, target, start folder and arguments from an assignment view model into a new or existing
 * setting and saves at once. Delete also queues deletion of the setting's machine assignments
 * through a second component. SaveChanges commits that component's deletions before the setting's
 * own changes.
 */
using System.Collections.Generic;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using VelnoVex.EntityFramework.ViewModels;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class ApplicationLaunchSettingsBC
    {
        /// <summary>
        /// Stays null until the first Delete. Afterwards it gathers every queued assignment
        /// deletion across calls until SaveChanges runs.
        /// </summary>
        private MachineApplicationAssignmentsBC _machineAssignmentsBC;
        private ApplicationLaunchSettingsDAC _dac;

        public ApplicationLaunchSettingsBC()
        {
            ResetDAC();
        }


        private void ResetDAC()
        {
            _dac = new ApplicationLaunchSettingsDAC();
        }

        /// <summary>
        /// Create a new Application Launch Setting
        /// </summary>
        /// <param name="setting"></param>
        public void Create(ApplicationLaunchSettings setting)
        {
            _dac.Create(setting);
        }



        public ApplicationLaunchSettings SaveCreateUpdateLaunchSetting(ApplicationAssignmentsViewModel assignment)
        {
            ApplicationLaunchSettings launchSetting;

            // A view model that carries an ID edits the stored row in place. One without an ID
            // becomes a new row.
            if (assignment.ApplicationLaunchSettingsID.HasValue)
            {
                launchSetting = _dac.Read(s => s.ApplicationLaunchSettingsID == assignment.ApplicationLaunchSettingsID);

                launchSetting.Name = assignment.ApplicationName;
                launchSetting.Target = assignment.Target;
                launchSetting.StartIn = assignment.StartIn;
                launchSetting.Arguments = assignment.Arguments;

                _dac.Update(launchSetting);
            }
            else
            {
                launchSetting = new ApplicationLaunchSettings
                {
                    Name = assignment.ApplicationName,
                    Target = assignment.Target,
                    StartIn = assignment.StartIn,
                    Arguments = assignment.Arguments
                };
                _dac.Create(launchSetting);
            }

            // Saves right away, so callers of this method need no separate SaveChanges call. The
            // method's own changes do not wait for one.
            _dac.SaveChanges();

            return launchSetting;
        }


        /// <summary>
        /// Read an Application Launch Setting
        /// </summary>
        /// <param name="settingID"></param>
        /// <returns></returns>
        public ApplicationLaunchSettings Read(int settingID)
        {
            return _dac.Read(setting => setting.ApplicationLaunchSettingsID == settingID);
        }

        /// <summary>
        /// Return all settings
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ApplicationLaunchSettings> ReadAll()
        {
            return _dac.ReadAll();
        }

        /// <summary>
        /// Update an Application Launch Setting
        /// </summary>
        /// <param name="setting"></param>
        public void Update(ApplicationLaunchSettings setting)
        {
            _dac.Update(setting);
        }

        /// <summary>
        /// Delete an Application Launch Setting
        /// </summary>
        /// <param name="setting"></param>
        public void Delete(ApplicationLaunchSettings setting)
        {
            // Loads the related assignments by navigation name, so the loop below sees them.
            _dac.LoadProperty(setting, "MachineApplicationAssignments");

            // A component is created on the first call and kept for SaveChanges.
            if (_machineAssignmentsBC == null)
            {
                _machineAssignmentsBC = new MachineApplicationAssignmentsBC();
            }
            // Each linked assignment is queued for deletion before the setting itself is deleted
            // on the next lines.
            foreach (var machAssignment in setting.MachineApplicationAssignments)
            {
                _machineAssignmentsBC.Delete(machAssignment);
            }

            _dac.Delete(setting);
        }

        /// <summary>
        /// Save the newly created, updated or deleted setting to the data store
        /// </summary>
        /// <returns></returns>
        public Result SaveChanges()
        {
            // Null when Delete was never called, so there are no assignment changes to commit.
            // Only the setting DAC's result is returned.
            if (_machineAssignmentsBC != null)
            {
                _machineAssignmentsBC.SaveChanges();
            }

            return _dac.SaveChanges();
        }

    }
}
