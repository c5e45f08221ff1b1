/*
 * Wraps a SubPackagesDAC for SubPackages records and offers a per-package list and a dictionary
 * keyed by the string form of SubPackageID. Those two helpers load every row through ReadAll and
 * work in memory, while Read and the predicate overload of ReadAll leave the filtering to the DAC.
 */
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelnoVex.EntityFramework
{
    public class SubPackagesBC
    {
        private SubPackagesDAC _dac;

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

        public Dictionary<String, SubPackages> ReadAllIntoDictionary()
        {
            var subPackageDict = new Dictionary<String, SubPackages>();
            var packages = ReadAll().ToList();

            foreach (var package in packages)
            {
                // Keys are SubPackageID.ToString(); a repeated ID makes Dictionary.Add throw
                // ArgumentException, and no dictionary is returned.
                subPackageDict.Add(package.SubPackageID.ToString(), package);
            }

            return subPackageDict;
        }

        public SubPackages Read(int subPackageID)
        {

            return _dac.Read(subPkg => subPkg.SubPackageID == subPackageID);
        }

        public List<SubPackages> ReadByPackageId(int packageID)
        {
            var subPackages = ReadAll().ToList();
            var foundSubPackages = new List<SubPackages>();
            // Filters the full list in memory by PackageID; no match gives an empty list.
            foundSubPackages = subPackages.Where(z => z.PackageID == packageID).ToList();
            return foundSubPackages;
        }

        public IEnumerable<SubPackages> ReadAll()
        {


            return _dac.ReadAll();
        }

        /// <summary>
        /// The expression is handed over as is, so the DAC can apply it when querying.
        /// </summary>
        public IEnumerable<SubPackages> ReadAll(System.Linq.Expressions.Expression<Func<SubPackages, bool>> predicate)
        {
            return _dac.ReadAll(predicate);
        }

        public void Update(SubPackages subPackage)
        {
            _dac.Update(subPackage);
        }

        public void Delete(SubPackages subPackage)
        {

            _dac.Delete(subPackage);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }

    }
}
