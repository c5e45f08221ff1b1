/*
 * Hands create, read, update and delete of Components records to one ComponentsDAC held by the
 * instance; SaveChanges is a separate call passing false to that DAC.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RenlaDex.EntityFrameworkDAC.Company;
using SelraLin.Company;

namespace VelnoVex.Company
{
    public class ComponentsBC
    {
        #region Properties and Member Variables/Declarations
        /// <summary>
        /// Created through ResetDAC in the constructor and not reassigned later, so every call on
        /// an instance goes to this DAC.
        /// </summary>
        ComponentsDAC _dac;
        #endregion

        #region Constructor(s)
        public ComponentsBC()
        {
            ResetDAC();
        }
        #endregion

        #region Functions

        private void ResetDAC()
        {
            _dac = new ComponentsDAC();
        }

        public void Create(Components component)
        {
            _dac.Create(component);
        }

        public Components Read(int componentID)
        {
            // Passes a predicate on ComponentID to the DAC; what comes back when no component
            // matches is up to the DAC.
            return _dac.Read(comp => comp.ComponentID == componentID);
        }

        public IEnumerable<Components> ReadAll()
        {
            return _dac.ReadAll();
        }
        public void Update(Components component)
        {
            _dac.Update(component);
        }

        public void Delete(Components component)
        {
            _dac.Delete(component);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
        #endregion
    }
}
