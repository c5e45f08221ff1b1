/*
 * Passes create, read, update and delete calls for ignore-missing-material rows to a data access
 * object, and caches the full list in a static field.
 */
using System.Collections.Generic;
using System.Linq;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class IgnoreMissingMaterialsBC
    {
        private IgnoreMissingMaterialsDAC _dac;
        /// <summary>
        /// Because the field is static, every instance shares this cache; Create, Update, Delete
        /// and SaveChanges do not refresh it.
        /// </summary>
        static IEnumerable<IgnoreMissingMaterials> _ignoreMaterials;

        public IgnoreMissingMaterialsBC()
        {
            ResetDAC();
        }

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

        /// <summary>
        /// newData defaults to true, which reloads from the database. With false, the shared cached
        /// list is returned, and the database is read only when nothing has been loaded yet.
        /// </summary>
        public IEnumerable<IgnoreMissingMaterials> ReadAll(bool newData = true)
        {
            if (newData || _ignoreMaterials ==null)
            {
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

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
