/*
 * Forwards create, read, update and delete of ObjectClass records to one ObjectClassDAC created
 * with the instance, and offers SaveChanges as a separate call that passes false.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RenlaDex.EntityFrameworkDAC.Company;
using SelraLin.Company;

namespace VelnoVex.Company
{
    public class ObjectClassBC
    {
        #region Properties and Member Variables/Declarations
        /// <summary>
        /// Filled by ResetDAC from the constructor alone and never replaced, so every method on an
        /// instance shares this DAC.
        /// </summary>
        ObjectClassDAC _dac;
        #endregion

        #region Constructor(s)
        public ObjectClassBC()
        {
            ResetDAC();
        }
        #endregion

        #region Functions

        private void ResetDAC()
        {
            _dac = new ObjectClassDAC();
        }

        public void Create(ObjectClass objectClass)
        {
            _dac.Create(objectClass);
        }

        public ObjectClass Read(int objectClassID)
        {
            // Hands the DAC a predicate on ObjectClassID; what comes back when no record matches
            // depends on the DAC.
            return _dac.Read(oc => oc.ObjectClassID == objectClassID);
        }

        public IEnumerable<ObjectClass> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(ObjectClass objectClass)
        {
            _dac.Update(objectClass);
        }

        public void Delete(ObjectClass objectClass)
        {
            _dac.Delete(objectClass);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
        #endregion
    }
}
