using System.Collections.Generic;
using System.Linq;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    /// <summary>
    /// Holds a data-access component and a list of activity uses sorted by Sort, which only ReadAll
    /// fills.
    /// </summary>
    public class ActivityUseBC
    {
        private ActivityUseDAC _dac;
        /// <summary>
        /// Null until ReadAll runs; each ReadAll call replaces it.
        /// </summary>
        public List<ActivityUse> ActivityUseList { get; set; }

        public ActivityUseBC()
        {
            ResetDAC();
        }


        private void ResetDAC()
        {
            _dac = new ActivityUseDAC();
        }

        /// <summary>
        /// Create a new ActivityUse
        /// </summary>
        /// <param name="act"></param>
        public void Create(ActivityUse act)
        {
            _dac.Create(act);
        }

        /// <summary>
        /// Read a ActivityUse
        /// </summary>
        /// <param name="activityUseID"></param>
        /// <returns></returns>
        public ActivityUse Read(int activityUseID)
        {
            return _dac.Read(actUse => actUse.ActivityUseID == activityUseID);
        }

        /// <summary>
        /// Return all ActivityUses
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ActivityUse> ReadAll()
        {
            var results = _dac.ReadAll();

            ActivityUseList = new List<ActivityUse>();

            // Only the cached list is sorted; equal Sort values keep the order the data-access
            // layer gave.
            foreach (var item in results.OrderBy(o => o.Sort).ToList())
            {
                ActivityUseList.Add(item);
            }

            // The returned sequence is the unsorted data-access result, so callers that need the
            // Sort order must read ActivityUseList.
            return results;
        }

        /// <summary>
        /// Update a ActivityUse
        /// </summary>
        /// <param name="act"></param>
        public void Update(ActivityUse act)
        {
            _dac.Update(act);
        }

        /// <summary>
        /// Delete a ActivityUse
        /// </summary>
        /// <param name="act"></param>
        public void Delete(ActivityUse act)
        {
            _dac.Delete(act);
        }

        /// <summary>
        /// Save the newly created, updated or deleted ActivityUse to the data store
        /// </summary>
        /// <returns></returns>
        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
