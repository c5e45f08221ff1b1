/*
 * Reads and writes IgnoreMissingMaterials records through one DAC per instance, and keeps a copy
 * of the full list shared by all instances so ReadAll can skip the DAC. Create, Update, Delete and
 * SaveChanges never touch that copy.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using RenlaDex.EntityFrameworkDAC.Company;
using SelraLin.Company;

namespace VelnoVex.Company
{
    public class IgnoreMissingMaterialsBC
    {
        #region Properties and Member Variables/Declarations
        IgnoreMissingMaterialsDAC _dac;
        /// <summary>
        /// Static, so every instance shares this list; it stays null until the first ReadAll.
        /// </summary>
        static IEnumerable<IgnoreMissingMaterials> _ignoreMaterials;
        #endregion

        #region Constructor(s)
        public IgnoreMissingMaterialsBC()
        {
            ResetDAC();
        }
        #endregion

        #region Functions
        private void ResetDAC()
        {
            _dac = new IgnoreMissingMaterialsDAC();
        }

        public void Create(IgnoreMissingMaterials ignoreMissingMaterial)
        {
            _dac.Create(ignoreMissingMaterial);
        }

        public IgnoreMissingMaterials Read(int ignoreMissingMaterialID)
        {
            return _dac.Read(imm => imm.IgnoreID == ignoreMissingMaterialID);
        }

        public IEnumerable<IgnoreMissingMaterials> ReadAll(bool newData = true)
        {
            // The default true reloads every call, while false loads only when nothing is cached.
            // For example, ReadAll(false), then Create and SaveChanges, then ReadAll(false)
            // returns the first list until a later ReadAll() refreshes it.
            if (newData || _ignoreMaterials == null)
            {
                // ToList copies the results into a list, so the cache does not query again each
                // time it is enumerated.
                _ignoreMaterials = _dac.ReadAll().ToList();
            }
            return _ignoreMaterials;
        }

        public void Update(IgnoreMissingMaterials ignoreMissingMaterial)
        {
            _dac.Update(ignoreMissingMaterial);
        }

        public void Delete(IgnoreMissingMaterials ignoreMissingMaterial)
        {
            _dac.Delete(ignoreMissingMaterial);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
        #endregion
    }
}
