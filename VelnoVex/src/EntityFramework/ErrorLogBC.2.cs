/*
 * Keeps the error-log table capped. Create adds the new log through the DAC, then checks the
 * context's ErrorLog set against MasterData.MaximumErrorLogs. At or over that count it removes the
 * row with the lowest ErrorLogID, then saves through the context directly. The other methods
 * forward reads and deletes to the DAC, and DeleteErrorLogsAfterDataID removes every log whose ID
 * is above a given one.
 */
using System;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using VelnoVex.EntityFramework.ViewModels;
using SelraLin;

namespace VelnoVex.EntityFramework
{
    public class ErrorLogBC
    {
        private ErrorLogDAC _dac;
        private ricEntities _ric;

        public ErrorLogBC(ricEntities ric)
        {
            _ric = ric;
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new ErrorLogDAC(_ric);
        }

        public void Create(ErrorLog log)
        {
            _dac.Create(log);

            // For example, with a maximum of 500 and a count of 500, the single row with the
            // smallest ErrorLogID is removed.
            if (_ric.ErrorLog.Count() >= MasterData.MaximumErrorLogs)
            {
                try
                {
                    // Min over an empty set throws, and the catch below swallows any failure while
                    // trimming, so the save still runs.
                    var minErrorLog = _ric.ErrorLog.Select(p => p.ErrorLogID).Min();
                    var errorLog = _ric.ErrorLog.Where(e => e.ErrorLogID == minErrorLog).Single();
                    if (errorLog != null)
                        _ric.ErrorLog.Remove(errorLog);
                }
                catch
                {
                    //Process errorLogs exceeded only error left the LOG empty
                }
            }

            // Runs whether trimming happened, was skipped or failed.
            this._ric.SaveChanges();
        }

        /// <returns>
        /// retrieves a list of ErrorLog IDs; from 'current data'
        /// </returns>
        public IEnumerable<int> ReadAllErrorLogIDs()
        {
            return _dac.ReadSelect(p => p.ErrorLogID);
        }

        public IEnumerable<ErrorLog> ReadAll()
        {
            return _dac.ReadAll();
        }

        public ErrorLog Read(int errorLogID)
        {
            return _dac.Read(errorLog => errorLog.ErrorLogID == errorLogID);
        }

        public void DeleteErrorLogsAfterDataID(int id)
        {
            // ToList takes a snapshot before deleting, so removals do not touch the sequence being
            // looped. For example, with id 40 and logs 38 to 42, logs 41 and 42 are deleted and
            // then saved in one call.
            IEnumerable<ErrorLog> sessionErrors = _dac.ReadAll().Where(err => err.ErrorLogID > id).ToList();
            foreach (var err in sessionErrors)
            {
                Delete(err);
            }
            SaveChanges();
        }

        public void Delete(ErrorLog error)
        {
            _dac.Delete(error);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }

        public void Dispose()
        {
        }
    }
}
