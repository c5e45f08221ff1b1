/*
 * Wraps an ErrorLogDAC for single ErrorLog records and builds display rows by joining one model's
 * error logs with error types, machines and users. Each instance creates its own DAC in the
 * constructor through ResetDAC, and the create, read, update, delete and save calls go straight to
 * it. Bulk deletion for a model goes through StoredProceduresBC instead of the DAC.
 */
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using VelnoVex.EntityFramework.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace VelnoVex.EntityFramework
{
    public class ErrorLogBC
    {
        /// <summary>
        /// Set only by ResetDAC; every other member except DeleteAllInModel forwards to it.
        /// </summary>
        private ErrorLogDAC _dac;

        public ErrorLogBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new ErrorLogDAC();
        }

        public void Create(ErrorLog errorLog)
        {
            _dac.Create(errorLog);
        }

        public ErrorLog Read(int errorLogID)
        {
            // Matches on ErrorLogID through a predicate, so a missing ID gives whatever the DAC
            // returns for no match.
            return _dac.Read(errorLog => errorLog.ErrorLogID == errorLogID);
        }

        public IEnumerable<ErrorLogViewModel> ReadErrorLogViewModel(Model mdl)
        {
            // Only errors for this model that are not tied to an order (OrderID null) are taken.
            var errorLog = _dac.ReadAll(error => error.ModelID == mdl.ModelID && error.OrderID == null);
            var errorTypes = new ErrorTypeBC().ReadAll();
            var machines = new MachineBC().ReadAll();
            var users = new UserBC().ReadAll();

            // Inner joins, so an error whose type, machine or user ID has no match in the lists
            // read above is left out; the query runs when the caller enumerates it.
            var errorLogViewModel = (from error in errorLog
                                    join errorType in errorTypes on error.ErrorTypeID equals errorType.ErrorTypeID
                          join machine in machines on error.MachineID equals machine.MachineID
                          join user in users on error.UserID equals user.UserID
                          select new ErrorLogViewModel()
                          {

                              ClientVersion = error.ClientVersion,
                              DatabaseVersion = error.DatabaseVersion,
                              Description = error.Description,                              
                              DrawingFile = error.DrawingFile,
                              ErrorLogID = error.ErrorLogID,
                              ErrorTime = error.ErrorTime.ToLocalTime(),
                              MainFunction = error.MainFunction,                              
                              ServiceVersion = error.ServiceVersion,
                              SubFunction = error.SubFunction,
                              ErrorType = errorType.Name,                              
                              UserName = user.Name,
                              MachineName = machine.Name,
                              ModelName = mdl.Name
                               
                          });
            return errorLogViewModel;
        }

        public IEnumerable<ErrorLog> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(ErrorLog errorLog)
        {
            _dac.Update(errorLog);
        }

        public void Delete(ErrorLog errorLog)
        {
            _dac.Delete(errorLog);
        }

        public void DeleteAllInModel(int modelID)
        {
            // Deletes through a static StoredProceduresBC call keyed by model ID, not through
            // _dac.
            StoredProceduresBC.DeleteErrorLogForModel(modelID);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
        public Result SaveChangesAsync()
        {
            return _dac.SaveChangesAsync();
        }
    }
}
