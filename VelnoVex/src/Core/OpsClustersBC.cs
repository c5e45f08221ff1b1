/*
 * Passes OpsClusters create, read, update, delete and save calls to an OpsClustersDAC, and keeps
 * one list of all clusters in a static field shared across every instance. ReadAll loads that list
 * on first use and reuses it until a caller asks for a refresh.
 */
using RenlaDex.EntityFrameworkDAC.Core;
using SelraLin.Core;
using System.Collections.Generic;
using System.Linq;

namespace VelnoVex.Core
{
    public class OpsClustersBC
    {
        #region Variables and Properties

        private OpsClustersDAC _dac;
        /// <summary>
        /// Static, so a list loaded through one instance is returned by every other instance too.
        /// </summary>
        private static IEnumerable<OpsClusters> _clusters;

        #endregion

        #region Constructors

        public OpsClustersBC()
        {
            ResetDAC();
        }

        #endregion

        #region CRUD Methods
        private void ResetDAC()
        {
            _dac = new OpsClustersDAC();
        }

        public void Create(OpsClusters cluster)
        {
            _dac.Create(cluster);
        }

        public OpsClusters Read(string key)
        {
            return _dac.Read(cluster => cluster.Key == key);
        }

        public IEnumerable<OpsClusters> ReadAll(bool refresh = false)
        {
            // Create, Update and Delete leave this cache untouched, so after them ReadAll keeps
            // returning the earlier snapshot until it is called with refresh set to true.
            if (refresh || _clusters == null)
            {
                // ToList runs the query now, so the cache holds loaded rows rather than a deferred
                // query.
                _clusters = _dac.ReadAll().ToList();
            }
            return _clusters;
        }

        public void Update(OpsClusters cluster)
        {
            _dac.Update(cluster);
        }

        public void Delete(OpsClusters cluster)
        {
            _dac.Delete(cluster);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges();
        }
        #endregion
   }
}
