/*
 * Forwards package info operations to one PackageInfoDAC. It adds ReadAllIntoDictionary, which
 * loads every row and indexes it by a string key built for each row.
 */
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelnoVex.EntityFramework
{
    public class PackageInfoBC
    {
        private PackageInfoDAC _dac;
        public PackageInfoBC() => ResetDAC();

        private void ResetDAC() => _dac = new PackageInfoDAC();

        public void Create(PackageInfo packageInfo) => _dac.Create(packageInfo);

        public Dictionary<string, PackageInfo> ReadAllIntoDictionary()  
        {
            var returnValue = new Dictionary<string, PackageInfo>();

            foreach (var item in ReadAll()
                                    .ToList())
            {
                string lKey = String.Empty;
                // A positive ParentObjectClassID gives the key "parent|code", so 12 and "ABC" give
                // "12|ABC". A null, zero or negative one falls back to the PackageID alone, such
                // as "57".
                if (item.ParentObjectClassID != null
                    && item.ParentObjectClassID > 0)
                    lKey = $"{item.ParentObjectClassID}|{item.AutodeskCode}";
                else
                    lKey = item.PackageID.ToString();

                // Dictionary.Add throws on a duplicate key. Catching it drops the later row, so
                // the first row read with a given key is the one kept.
                try
                {
                    returnValue.Add(lKey, item);
                }
                catch 
                {
                    
                }

            }

            return returnValue;
        }

        public PackageInfo Read(int packageInfoID) => _dac.Read(pi => pi.PackageID == packageInfoID);
        public IEnumerable<PackageInfo> ReadAll()  => _dac.ReadAll();
        public IEnumerable<PackageInfo> ReadAll(System.Linq.Expressions.Expression<Func<PackageInfo, bool>> predicate) => _dac.ReadAll(predicate);
        public void Update(PackageInfo packageInfo) => _dac.Update(packageInfo);
        public void Delete(PackageInfo packageInfo) => _dac.Delete(packageInfo);
        public Result SaveChanges() => _dac.SaveChanges();
    }
}
