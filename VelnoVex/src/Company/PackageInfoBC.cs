/*
 * Provides create, read, update, delete and save calls for PackageInfo by forwarding them to the
 * one PackageInfoDAC that the constructor makes. Read matches on PackageID. SaveChanges is kept
 * apart from the write calls and passes false.
 */
using System.Collections.Generic;
using SelraLin.Company;
using RenlaDex.EntityFrameworkDAC.Company;

namespace VelnoVex.Company
{
    public class PackageInfoBC
    {
        /// <summary>
        /// Assigned through ResetDAC when the instance is built, then shared by all calls.
        /// </summary>
        PackageInfoDAC _dac;

        public PackageInfoBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new PackageInfoDAC();
        }

        public void Create(PackageInfo packageInfo)
        {
            _dac.Create(packageInfo);
        }

        public PackageInfo Read(int packageInfoID)
        {
            // Matches on PackageID, so the argument is a package id, not a separate info key.
            return _dac.Read(pi => pi.PackageID == packageInfoID);
        }

        public IEnumerable<PackageInfo> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(PackageInfo packageInfo)
        {
            _dac.Update(packageInfo);
        }

        public void Delete(PackageInfo packageInfo)
        {
            _dac.Delete(packageInfo);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }

    }
}
