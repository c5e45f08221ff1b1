/*
 * Routes create, read, update and delete of Category records through one CategoryDAC created with
 * the instance; SaveChanges is its own call that passes false.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RenlaDex.EntityFrameworkDAC.Company;
using SelraLin.Company;

namespace VelnoVex.Company
{
    public class CategoryBC
    {
        #region Properties and Member Variables/Declarations
        /// <summary>
        /// Assigned by ResetDAC from the constructor only, so all methods of one instance share
        /// this DAC.
        /// </summary>
        CategoryDAC _dac;
        #endregion

        #region Constructor(s)
        public CategoryBC()
        {
            ResetDAC();
        }
        #endregion

        #region Functions

        private void ResetDAC()
        {
            _dac = new CategoryDAC();
        }

        public void Create(Category cat)
        {
            _dac.Create(cat);
        }

        public Category Read(int catID)
        {
            // Looks up the record by CategoryID through a predicate passed to the DAC; the
            // no-match result is the DAC's.
            return _dac.Read(cat => cat.CategoryID == catID);
        }

        public IEnumerable<Category> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(Category cat)
        {
            _dac.Update(cat);
        }

        public void Delete(Category cat)
        {
            _dac.Delete(cat);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
        #endregion
    }
}
