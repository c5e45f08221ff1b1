/*
 * Hands SubComponents create, read, update, delete and save requests to the one SubComponentsDAC
 * that the constructor creates. Read matches on SubComponentID. Changes are passed on without
 * SaveChanges, which is called separately and passes false.
 */
using System.Collections.Generic;
using SelraLin.Company;
using RenlaDex.EntityFrameworkDAC.Company;

namespace VelnoVex.Company
{
    public class SubComponentsBC
    {
        /// <summary>
        /// Assigned once by ResetDAC in the constructor and reused by every method.
        /// </summary>
        SubComponentsDAC _dac;

        public SubComponentsBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new SubComponentsDAC();
        }

        public void Create(SubComponents subComponent)
        {
            _dac.Create(subComponent);
        }

        public SubComponents Read(int subComponentID)
        {
            // The lambda's subComponent is each candidate record, and its SubComponentID is
            // compared with the argument.
            return _dac.Read(subComponent => subComponent.SubComponentID == subComponentID);
        }

        public IEnumerable<SubComponents> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(SubComponents subComponent)
        {
            _dac.Update(subComponent);
        }

        public void Delete(SubComponents subComponent)
        {
            _dac.Delete(subComponent);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
    }
}
