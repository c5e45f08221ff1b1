/*
 * Manages rows that tie a process ID on a named machine to a port number, through one
 * ProcessPortMappingsDAC. Cleanup compares this machine's stored rows with the live process IDs
 * that NetworkTools reports, and deletes rows that have no matching process. The join path first
 * reads ops statuses and orders for the current machine. It then pairs each mapping with its ops
 * status by process ID and machine name, and pairs that status with its order, to build view
 * models.
 */
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Tools;
using SelraLin.EntityFramework;
using VelnoVex.EntityFramework.ViewModels;
using RenlaDex.EntityFrameworkDAC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelnoVex.EntityFramework
{
    public class ProcessPortMappingsBC
    {
        private ProcessPortMappingsDAC _dac;
        /// <summary>
        /// These are replaced with fresh instances each time the mapping join is enumerated.
        /// </summary>
        private OpsStatusBC _opsStatusBC;
        private OrdersBC _ordersBC;

        public ProcessPortMappingsBC()
        {
            ResetDAC();
            _opsStatusBC = new OpsStatusBC();
            _ordersBC = new OrdersBC();
        }

        private void ResetDAC() => _dac = new ProcessPortMappingsDAC();

        public void Create(ProcessPortMappings sourceProgram) => _dac.Create(sourceProgram);
        public ProcessPortMappings Read(int processMappingId) => _dac.Read(ppm => ppm.ProcessPortMappingsID == processMappingId);

        /// <summary>
        /// Only rows for the machine this code runs on are matched, together with the process ID.
        /// </summary>
        public ProcessPortMappings ReadByProcessID(int processID) => _dac.Read(ppm => ppm.MachineName == Environment.MachineName && ppm.ProcessID == processID);

        public IEnumerable<ProcessPortMappings> ReadByMachine(string machineName) => _dac.ReadAll(ppm => ppm.MachineName == Environment.MachineName);

        /// <summary>
        /// With deleteActiveProcess true, the current process is taken out of the live set, so its
        /// own row is deleted as well. For example, with live IDs 100 and 200, active 200, and rows
        /// for 100, 200 and 300, only row 100 remains.
        /// </summary>
        public void DeleteAllNonActiveMachineRecords(bool deleteActiveProcess)
        {
            var lAcadProcessIDs = NetworkTools.GetAcadProcessIds();
            if (deleteActiveProcess)
            {
                lAcadProcessIDs.Remove(NetworkTools.GetActiveProcessId());
            }

            var lRecords = ReadByMachine(NetworkTools.GetMachineName()).ToList();

            for (int i = lRecords.Count - 1; i >= 0; i--)
            {
                bool lFound = false;
                foreach (var id in lAcadProcessIDs)
                {
                    if (lRecords[i].ProcessID == id)
                    {
                        lFound = true;
                        break;
                    }
                }

                if (!lFound)
                {
                    Delete(lRecords[i]);
                }
            }

            // Commits the deletes above in one save; its Result is discarded.
            SaveChanges();
        }

        public IEnumerable<ProcessPortMappings> ReadAll() => _dac.ReadAll();

        public IEnumerable<OpsPortMappingsViewModel> GetPortMappingsWithOpsIDByMachineName(string machineName)
        {
            try
            {
                return GetPortMappingsWithOpsID(machineName);
            }
            catch
            {
                throw;
            }
        }

        public IEnumerable<OpsPortMappingsViewModel> GetPortMappingsWithOpsID()
        {
            try
            {
                return GetPortMappingsWithOpsID(String.Empty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Because this is an iterator, nothing here runs until the caller enumerates the result,
        /// and each enumeration repeats all the reads. Mappings with no matching ops status or
        /// order still yield a view model, with those fields left null.
        /// </summary>
        private IEnumerable<OpsPortMappingsViewModel> GetPortMappingsWithOpsID(string machineName)
        {
            _opsStatusBC = new OpsStatusBC();
            _ordersBC = new OrdersBC();

            List<OpsStatus> lOpsStatus = new List<OpsStatus>();

            try
            {
                lOpsStatus = _opsStatusBC.ReadByMachineName(Environment.MachineName).ToList();
            }
            catch
            {
                throw;
            }

            var lOrders = _ordersBC.ReadFromMachineNameLimitedStatuses(Environment.MachineName).ToList();

            List<ProcessPortMappings> lPortMappings = new List<ProcessPortMappings>();
            
            // A null or empty machineName reads mappings for every machine. Otherwise only rows
            // whose MachineName equals the current machine's name are read.
            if (String.IsNullOrEmpty(machineName))
            {
                lPortMappings = _dac.ReadAll().ToList();
            }
            else
                lPortMappings = _dac.ReadAll(r => r.MachineName.Equals(Environment.MachineName))
                             .ToList();

            foreach (ProcessPortMappings mapping in lPortMappings)
            {
                var lOps = lOpsStatus.FirstOrDefault(o => o.ProcessId == mapping.ProcessID
                                                       && o.OPS_NAME == mapping.MachineName);

                // An order is looked up only when an ops status matched, using that status's
                // OrderID.
                var lOrder = lOps != null
                    ? lOrders?.FirstOrDefault(o => o.OrderID == lOps.OrderID)
                    : null;

                // ProcessTime and TimeSinceCheckIn are taken as whole seconds, so 125 becomes
                // 00:02:05. A null value or a missing order gives a null TimeSpan.
                TimeSpan? lProcTime = (lOrder != null
                    && lOrder.ProcessTime != null)
                    ? new TimeSpan(0, 0, lOrder.ProcessTime.Value)
                    : (TimeSpan?)null;

                TimeSpan? lTSCITime = (lOrder != null
                    && lOrder.TimeSinceCheckIn != null) ? new TimeSpan(0, 0, lOrder.TimeSinceCheckIn.Value)
                    : (TimeSpan?)null;

                yield return new OpsPortMappingsViewModel
                {
                    OpsID = lOps?.OpsId,
                    PortMapping = mapping.PortNumber,
                    ProcessID = mapping.ProcessID,
                    Status = lOps?.OPS_STATUS,
                    OrderId = lOrder?.OrderID,
                    OrderType = lOrder?.OrderType,
                    NewModelName = lOrder?.NewModelName,
                    NewModelPath = lOrder?.NewModelPath,
                    SourceModelName = lOrder?.SourceModelName,
                    SourceModelPath = lOrder?.SourceModelPath,
                    CurrentTask = lOrder?.CurrentTask,
                    ProcessTime = lProcTime,
                    MasterSetID = lOrder?.MasterSetID,
                    OrderStartTime = lOrder?.OrderStartTime,
                    LastUpdated = lOrder?.LastUpdated,
                    TimeSinceCheckIn = lTSCITime
                };
            }
        }

        public void Update(ProcessPortMappings mapping) => _dac.Update(mapping);
        public void Delete(ProcessPortMappings mapping) => _dac.Delete(mapping);

        /// <summary>
        /// A missing row is ignored. Unlike DeleteAllNonActiveMachineRecords, this does not call
        /// SaveChanges itself.
        /// </summary>
        public void DeleteByMachineNameAndProcessID(string machineName, int processID)
        {
            var lMapping = _dac.Read(p => p.ProcessID == processID && p.MachineName == machineName);

            if (lMapping != null)
            {
                _dac.Delete(lMapping);
            }
        }

        public Result SaveChanges() => _dac.SaveChanges();
    }
}
