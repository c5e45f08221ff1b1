using System.Collections.Generic;

using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    /// <summary>
    /// Passes create, read, update, delete and save calls for MasterOptions rows straight to one
    /// MasterOptionsDAC per instance, with no caching.
    /// </summary>
    public class MasterOptionsBC
    {
        private MasterOptionsDAC _dac;

        public MasterOptionsBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new MasterOptionsDAC();
        }

        public void Create(MasterOptions masterOption)
        {
            _dac.Create(masterOption);
        }

        /// <summary>
        /// Matches on MasterOptionsID; the result comes from MasterOptionsDAC.Read for that
        /// predicate.
        /// </summary>
        public MasterOptions Read(int masterOptionID)
        {
            return _dac.Read(mo => mo.MasterOptionsID == masterOptionID);
        }

        /// <summary>
        /// Returns the MasterOptionsDAC result as is, without copying it into a list.
        /// </summary>
        public IEnumerable<MasterOptions> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(MasterOptions masterOption)
        {
            _dac.Update(masterOption);
        }

        public void Delete(MasterOptions masterOption)
        {
            _dac.Delete(masterOption);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
