/*
 * Keeps the assignments that link the computer this process runs on to application launch settings
 * in step with those settings. CreateUpdateSaveApplicationAssignments takes an edited view-model
 * list, deletes launch settings missing from it, then updates or creates one assignment per entry
 * for the current machine. InitAssignmentsForCurrentMachine gives every stored launch setting an
 * assignment for this machine, adding zero-session, unselected ones where they are missing. Both
 * find the machine by Environment.MachineName and share one DAC, and their Create and Update calls
 * are followed by a single SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using VelnoVex.EntityFramework.ViewModels;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class MachineApplicationAssignmentsBC
    {
        private MachineApplicationAssignmentsDAC _dac;

        public MachineApplicationAssignmentsBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new MachineApplicationAssignmentsDAC();
        }

        public void Create(MachineApplicationAssignments assignment)
        {
            _dac.Create(assignment);
        }

        /// <summary>
        /// Returns the first failing save result, or the final SaveChanges result. The
        /// launch-setting deletions are saved first, so a failure there returns before any
        /// assignment is touched.
        /// </summary>
        public Result CreateUpdateSaveApplicationAssignments(List<ApplicationAssignmentsViewModel> applicationAssignments)
        {
            MachineBC machineBC = new MachineBC();
            Machine currentMachine = machineBC.Read(Environment.MachineName);
            ApplicationLaunchSettingsBC launchesBC = new ApplicationLaunchSettingsBC();

            // Delete any launch settings that are no longer in the assignment list
            List<ApplicationLaunchSettings> savedLaunchSettings = launchesBC.ReadAll().ToList();
            foreach (ApplicationLaunchSettings setting in savedLaunchSettings)
            {
                // A launch setting survives only if some view model carries its ID; for example,
                // saved IDs 1, 2, 3 with view models for 1 and 3 delete setting 2.
                if (!applicationAssignments.Any(assignment => assignment.ApplicationLaunchSettingsID == setting.ApplicationLaunchSettingsID))
                {
                    launchesBC.Delete(setting);
                }
            }
            Result deleteResult = launchesBC.SaveChanges();
            if (!deleteResult)
            {
                return deleteResult;
            }

            foreach (ApplicationAssignmentsViewModel assignment in applicationAssignments)
            {
                ApplicationLaunchSettings launchSetting = launchesBC.SaveCreateUpdateLaunchSetting(assignment);
                // The assignment is matched on both the launch setting ID and the current
                // machine's ID, so other machines' assignments for the same setting are left
                // alone.
                MachineApplicationAssignments app = _dac.Read(appAssign => appAssign.ApplicationLaunchSettingsID == launchSetting.ApplicationLaunchSettingsID && 
                                                              appAssign.MachineID == currentMachine.MachineID);

                // An existing assignment takes the view model's session count and selection;
                // otherwise a new one is created with those same values.
                if (app != null)
                {
                    app.NumberOfSessions = assignment.Sessions;
                    app.Selected = assignment.Select;
                    Update(app);
                }
                else
                {
                    Create(new MachineApplicationAssignments
                    {
                        ApplicationLaunchSettingsID = launchSetting.ApplicationLaunchSettingsID,
                        MachineID = currentMachine.MachineID,
                        NumberOfSessions = assignment.Sessions,
                        Selected = assignment.Select
                    });
                }
            }

            // One save commits all updates and creates from the loop.
            return SaveChanges();
        }

        public MachineApplicationAssignments Read(int assignmentID)
        {
            return _dac.Read(setting => setting.ApplicationLaunchSettingsID == assignmentID);
        }

        public IEnumerable<MachineApplicationAssignments> ReadAll()
        {
            return _dac.ReadAll();
        }

        public IEnumerable<MachineApplicationAssignments> InitAssignmentsForCurrentMachine()
        {
            MachineBC machineBC = new MachineBC();
            Machine currentMachine = machineBC.CreateOrAttach(Environment.MachineName);
            ApplicationLaunchSettingsBC launchesBC = new ApplicationLaunchSettingsBC();
            List<ApplicationLaunchSettings> initialLaunches = launchesBC.ReadAll().ToList();
            List<MachineApplicationAssignments> assignments = _dac.ReadAll(a => a.MachineID == currentMachine.MachineID).ToList();

            foreach (ApplicationLaunchSettings setting in initialLaunches)
            {
                if (!assignments.Any(assignment => assignment.ApplicationLaunchSettingsID == setting.ApplicationLaunchSettingsID))
                {
                    // If there's not an assignment for this blank/default Unicam Application Launch Setting, then create one
                    var x = new MachineApplicationAssignments
                    {
                        ApplicationLaunchSettingsID = setting.ApplicationLaunchSettingsID,
                        MachineID = currentMachine.MachineID,
                        NumberOfSessions = 0,
                        Selected = false
                    };
                    // Adding the new assignment to the in-memory list makes the returned sequence
                    // cover every launch setting; for example, settings 1, 2 and 3 with only 2
                    // assigned return the existing assignment plus new ones for 1 and 3.
                    assignments.Add(x);
                    Create(x);
                }
            }
            SaveChanges();

            return assignments;
        }

        public void Update(MachineApplicationAssignments assignment)
        {
            _dac.Update(assignment);
        }

        public void Delete(MachineApplicationAssignments assignment)
        {
            _dac.Delete(assignment);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
