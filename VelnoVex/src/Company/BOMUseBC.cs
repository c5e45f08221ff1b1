/*
 * Passes create, read, update and delete of BOMUse records to a single BOMUseDAC owned by the
 * instance, with SaveChanges as a separate call that passes false.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RenlaDex.EntityFrameworkDAC.Company;
using SelraLin.Company;

namespace VelnoVex.Company
{
    public class BOMUseBC
    {
        #region Properties and Member Variables/Declarations
        /// <summary>
        /// Set only through ResetDAC in the constructor, so every call on an instance reaches the
        /// same DAC.
        /// </summary>
        BOMUseDAC _dac;
        #endregion

        #region Constructor(s)
        public BOMUseBC()
        {
            ResetDAC();
        }
        #endregion

        #region Functions

        private void ResetDAC()
        {
            _dac = new BOMUseDAC();
        }

        public void Create(BOMUse bomUse)
        {
            _dac.Create(bomUse);
        }

        public BOMUse Read(int bomUseUseID)
        {
            // The bomUseUseID argument is compared with BOMUseID in the predicate given to the
            // DAC; the no-match result depends on the DAC.
            return _dac.Read(bu => bu.BOMUseID == bomUseUseID);
        }

        public IEnumerable<BOMUse> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(BOMUse bomUse)
        {
            _dac.Update(bomUse);
        }

        public void Delete(BOMUse bomUse)
        {
            _dac.Delete(bomUse);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
        #endregion
    }
}
