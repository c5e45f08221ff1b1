/*
 * Serves ProcdSession rows through a DAC built over the caller's context. It adds lookups of the
 * newest session and of sessions at a given DateStamp; the other calls pass through unchanged, and
 * SaveChanges returns the DAC's Result.
 */
using System;
using System.Collections.Generic;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class ProcdSessionBC
    {
        private ProcdSessionDAC _dac;
        private ricEntities _ric;

        public ProcdSessionBC(ricEntities ric)
        {
            _ric = ric;
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new ProcdSessionDAC(_ric);
        }

        public void Create(ProcdSession procdSession)
        {
            _dac.Create(procdSession);
        }

        public ProcdSession ReadLatest()
        {
            // Finds the latest session by time, not by ID: it picks the session whose DateStamp
            // equals the largest DateStamp the DAC reports.
            return _dac.ReadSingle(s => s.DateStamp == _dac.ReadMax(s => s.DateStamp));
        }

        public IEnumerable<ProcdSession> Read(DateTime date)
        {
            // The full DateTime must match, so a date at midnight finds no session stamped later
            // that same day.
            return _dac.Read(s => s.DateStamp == date);
        }

        public IEnumerable<ProcdSession> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(ProcdSession procdSession)
        {
            _dac.Update(procdSession);
        }

        public void Delete(ProcdSession procdSession)
        {
            _dac.Delete(procdSession);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }

        /// <summary>
        /// Empty body; the context stays the caller's to dispose.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
