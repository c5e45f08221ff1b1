/*
 * Gives create, read, update and delete access to MasterOptions records by forwarding each call to
 * a single MasterOptionsDAC held by the instance; SaveChanges is its own call that passes false to
 * that DAC.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RenlaDex.EntityFrameworkDAC.Company;
using SelraLin.Company;


namespace VelnoVex.Company
{
    public class MasterOptionsBC
    {
        #region Properties and Member Variables/Declarations

        /// <summary>
        /// Assigned only through ResetDAC, which runs only in the constructor, so an instance keeps
        /// one DAC.
        /// </summary>
        MasterOptionsDAC _dac;
        #endregion

        #region Constructor(s)

        public MasterOptionsBC()
        {
            ResetDAC();
        }
        #endregion

        #region Functions

        private void ResetDAC()
        {
            _dac = new MasterOptionsDAC();
        }

        public void Create(MasterOptions masterOption)
        {
            _dac.Create(masterOption);
        }

        public MasterOptions Read(int masterOptionID)
        {
            // Matches on MasterOptionsID through a predicate given to the DAC; the no-match result
            // is decided by the DAC.
            return _dac.Read(mo => mo.MasterOptionsID == masterOptionID);
        }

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

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
        #endregion
    }
}
