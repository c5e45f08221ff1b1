/*
 * Wraps a single OptionSetSourcesDAC, created in the constructor, and forwards create, read,
 * update and delete calls to it. SaveChanges goes through that same instance and returns its
 * Result.
 */
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System.Collections.Generic;

namespace VelnoVex.EntityFramework
{
    public class OptionSetSourcesBC
    {
        private OptionSetSourcesDAC _dac;

        public OptionSetSourcesBC() => ResetDAC();

        private void ResetDAC() => _dac = new OptionSetSourcesDAC();
        
        public void Create(OptionSetSources optionSetSource) => _dac.Create(optionSetSource);
        /// <summary>
        /// Looks up one row by matching its ID column to the given value.
        /// </summary>
        public OptionSetSources Read(int optionSetSourceID) => _dac.Read(oss => oss.ID == optionSetSourceID);
        public IEnumerable<OptionSetSources> ReadAll() => _dac.ReadAll();
        public void Update(OptionSetSources optionSetSource) => _dac.Update(optionSetSource);
        public void Delete(OptionSetSources optionSetSource) => _dac.Delete(optionSetSource);
        public Result SaveChanges() => _dac.SaveChanges();
    }

}
