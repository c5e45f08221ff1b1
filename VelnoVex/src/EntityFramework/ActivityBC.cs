using System.Collections.Generic;
using System.Linq;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    /// <summary>
    /// Holds a data-access component and an ID lookup of activities that is filled only by ReadAll.
    /// </summary>
    public class ActivityBC
    {
        private ActivityDAC _dac;
        /// <summary>
        /// Null until ReadAll runs; it is rebuilt in full on each ReadAll call.
        /// </summary>
        public Dictionary<int, Activity> ActivityDictionary { get; set; }

        public ActivityBC()
        {
            ResetDAC();
        }


        private void ResetDAC()
        {
            _dac = new ActivityDAC();
        }

        /// <summary>
        /// Create a new Activity
        /// </summary>
        /// <param name="act"></param>
        public void Create(Activity act)
        {
            _dac.Create(act);
        }

        /// <summary>
        /// Returns null for a null ID or an ID that is not in the lookup. ReadAll must have run
        /// first, or the lookup is null and the call throws.
        /// </summary>
        public Activity GetActivity(int? activityID)
        {
            Activity result = null;
            if (!activityID.HasValue) return result;

            // The found flag is not used; a missed lookup leaves the result null.
            bool success = ActivityDictionary.TryGetValue((int)activityID, out result);
            return result;
        }

        /// <summary>
        /// Read an Activity
        /// </summary>
        /// <param name="activityID"></param>
        /// <returns></returns>
        public Activity Read(int activityID)
        {
            return _dac.Read(act => act.ActivityID == activityID);
        }

        /// <summary>
        /// Return all Activitys
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Activity> ReadAll()
        {
            IEnumerable<Activity> activities = null;

            activities = _dac.ReadAll();
            ActivityDictionary = new Dictionary<int, Activity>();
            // Add throws if two activities share an ID, leaving the lookup part-built.
            foreach (Activity activity in activities.ToList())
            {
                ActivityDictionary.Add(activity.ActivityID, activity);
            }
            // Returns the data-access result itself, not the list the lookup was built from.
            return activities;
        }

        /// <summary>
        /// Update an Activity
        /// </summary>
        /// <param name="act"></param>
        public void Update(Activity act)
        {
            _dac.Update(act);
        }

        /// <summary>
        /// Delete a Activity
        /// </summary>
        /// <param name="act"></param>
        public void Delete(Activity act)
        {
            _dac.Delete(act);
        }

        /// <summary>
        /// Save the newly created, updated or deleted Activity to the data store
        /// </summary>
        /// <returns></returns>
        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
