/*
 * Passes SubPackages create, read, update, delete and save calls to the one SubPackagesDAC that
 * the constructor sets up. Lookups match on SubPackageID. SaveChanges stays separate from the
 * write calls and passes false.
 */
using System.Collections.Generic;
using SelraLin.Company;
using RenlaDex.EntityFrameworkDAC.Company;

namespace VelnoVex.Company
{
    public class SubPackagesBC
    {
        /// <summary>
        /// Built through ResetDAC during construction and shared by all methods.
        /// </summary>
        SubPackagesDAC _dac;

        public SubPackagesBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new SubPackagesDAC();
        }

        public void Create(SubPackages subPackage)
        {
            _dac.Create(subPackage);
        }

        public SubPackages Read(int subPackageID)
        {
            // Finds the record whose SubPackageID equals the argument.
            return _dac.Read(subPkg => subPkg.SubPackageID == subPackageID);
        }

        public IEnumerable<SubPackages> ReadAll()
        {
            return _dac.ReadAll();   
        }

        public void Update(SubPackages subPackage)
        {
            _dac.Update(subPackage);
        }

        public void Delete(SubPackages subPackage)
        {
            _dac.Delete(subPackage);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
    }
}
