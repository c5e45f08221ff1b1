/*
 * Exposes ActivityUse records for create, read, update and delete by passing each call to a single
 * ActivityUseDAC owned by the instance, while SaveChanges is a separate call that sends false to
 * the DAC.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RenlaDex.EntityFrameworkDAC.Company;
using SelraLin.Company;

namespace VelnoVex.Company
{
    public class ActivityUseBC
    {
        #region Properties and Member Variables/Declarations
        /// <summary>
        /// Created in the constructor through ResetDAC and never replaced afterwards, so all calls
        /// on one instance share it.
        /// </summary>
        ActivityUseDAC _dac;
        #endregion

        #region Constructor(s)
        public ActivityUseBC()
        {
            ResetDAC();
        }
        #endregion

        #region Functions
        private void ResetDAC()
        {
            _dac = new ActivityUseDAC();
        }

        public void Create(ActivityUse actUse)
        {
            _dac.Create(actUse);
        }

        public ActivityUse Read(int activityUseID)
        {
            // Finds the record through a predicate on ActivityUseID; the no-match result depends
            // on the DAC.
            return _dac.Read(actUse => actUse.ActivityUseID == activityUseID);
        }

        public IEnumerable<ActivityUse> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(ActivityUse act)
        {
            _dac.Update(act);
        }

        public void Delete(ActivityUse act)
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
