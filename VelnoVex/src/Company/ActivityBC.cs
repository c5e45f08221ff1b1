/*
 * Gives callers create, read, update and delete access to Activity records through one
 * ActivityDAC, with each method handing its work straight to that DAC; SaveChanges is a separate
 * call that passes false.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RenlaDex.EntityFrameworkDAC.Company;
using SelraLin.Company;

namespace VelnoVex.Company
{
    public class ActivityBC
    {
        #region Properties and Member Variables/Declarations
        /// <summary>
        /// Assigned only by ResetDAC, which only the constructor calls, so every method on an
        /// instance works through this same DAC.
        /// </summary>
        ActivityDAC _dac;
        #endregion

        #region Constructor(s)
        public ActivityBC()
        {
            ResetDAC();
        }
        #endregion

        #region Functions

        private void ResetDAC()
        {
            _dac = new ActivityDAC();
        }

        public void Create(Activity act)
        {
            _dac.Create(act);
        }

        public Activity Read(int activityID)
        {
            // Looks the record up by handing the DAC a predicate on ActivityID; what comes back
            // when no record matches is up to the DAC.
            return _dac.Read(act => act.ActivityID == activityID);
        }

        public IEnumerable<Activity> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(Activity act)
        {
            _dac.Update(act);
        }

        public void Delete(Activity act)
        {
            _dac.Delete(act);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
        #endregion
    }
}
