/*
 * Serves ProcdSessionProgressEntry rows through a DAC built over the caller's ricEntities context.
 * It adds a newest-entry lookup and a lookup by exact DateStamp; everything else forwards to the
 * DAC, and SaveChanges returns its Result.
 */
using System;
using System.Collections.Generic;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class ProcdSessionProgressEntryBC
    {
        private ProcdSessionProgressEntryDAC _dac;
        private ricEntities _ric;

        public ProcdSessionProgressEntryBC(ricEntities ric)
        {
            _ric = ric;
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new ProcdSessionProgressEntryDAC(_ric);
        }

        public void Create(ProcdSessionProgressEntry procdSession)
        {
            _dac.Create(procdSession);
        }

        public ProcdSessionProgressEntry ReadLatest()
        {
            // The newest entry is the one whose DateStamp equals the maximum DateStamp the DAC
            // reads, so ordering is by time and not by ID.
            return _dac.ReadSingle(s => s.DateStamp == _dac.ReadMax(s => s.DateStamp));
        }

        public IEnumerable<ProcdSessionProgressEntry> Read(DateTime date)
        {
            // Matches the DateTime exactly. For example, 09:30:00 finds nothing stamped 09:30:01.
            return _dac.Read(s => s.DateStamp == date);
        }

        public IEnumerable<ProcdSessionProgressEntry> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(ProcdSessionProgressEntry procdSession)
        {
            _dac.Update(procdSession);
        }

        public void Delete(ProcdSessionProgressEntry procdSession)
        {
            _dac.Delete(procdSession);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }

        /// <summary>
        /// Empty body; it does not dispose the context given to the constructor.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
