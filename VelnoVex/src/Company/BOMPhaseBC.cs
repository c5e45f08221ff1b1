/*
 * Routes create, read, update and delete of BOMPhase records through one BOMPhaseDAC held by the
 * instance, passing every call straight through; SaveChanges is separate and passes false.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RenlaDex.EntityFrameworkDAC.Company;
using SelraLin.Company;

namespace VelnoVex.Company
{
    public class BOMPhaseBC
    {
        #region Properties and Member Variables/Declarations

        /// <summary>
        /// Filled by ResetDAC from the constructor only, so all methods of one instance use this
        /// same DAC.
        /// </summary>
        BOMPhaseDAC _dac;
        #endregion

        #region Constructor(s)

        public BOMPhaseBC()
        {
            ResetDAC();
        }
        #endregion

        #region Functions
        private void ResetDAC()
        {
            _dac = new BOMPhaseDAC();
        }

        public void Create(BOMPhase bomPhase)
        {
            _dac.Create(bomPhase);
        }

        public BOMPhase Read(int bomPhaseID)
        {
            // Hands the DAC a predicate on BOMPhaseID; the DAC decides what comes back when
            // nothing matches.
            return _dac.Read(bp => bp.BOMPhaseID == bomPhaseID);
        }

        public IEnumerable<BOMPhase> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(BOMPhase bomPhase)
        {
            _dac.Update(bomPhase);
        }

        public void Delete(BOMPhase bomPhase)
        {
            _dac.Delete(bomPhase);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
        #endregion
    }
}
