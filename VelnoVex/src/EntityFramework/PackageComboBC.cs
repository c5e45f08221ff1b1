/*
 * Gives read-only access to package combos through one PackageComboDAC: no create, update, delete
 * or save methods are exposed.
 */
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System;
using System.Collections.Generic;

namespace VelnoVex.EntityFramework
{
    public class PackageComboBC
    {
        private PackageComboDAC _dac;

        public PackageComboBC() => ResetDAC();

        private void ResetDAC() => _dac = new PackageComboDAC();

        /// <summary>
        /// The given value is compared against PackageID.
        /// </summary>
        public PackageCombo Read(int packageInfoId) => _dac.Read(pi => pi.PackageID == packageInfoId);
        public IEnumerable<PackageCombo> ReadAll() => _dac.ReadAll();
        /// <summary>
        /// Passes the caller's expression to the DAC unchanged.
        /// </summary>
        public IEnumerable<PackageCombo> ReadAll(System.Linq.Expressions.Expression<Func<PackageCombo, bool>> predicate) => _dac.ReadAll(predicate);
    }
}
