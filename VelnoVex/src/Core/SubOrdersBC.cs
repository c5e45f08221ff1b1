/*
 * Forwards SubOrders create, read, update, delete and save calls to a SubOrdersDAC created for
 * this instance, with reads selecting one record by its integer SubOrderID.
 */
using RenlaDex.EntityFrameworkDAC.Core;
using SelraLin.Core;
using System.Collections.Generic;

namespace VelnoVex.Core
{
    public class SubOrdersBC
    {
        #region Variables and Properties

        /// <summary>
        /// One DAC per instance, set by ResetDAC from the constructor.
        /// </summary>
        private SubOrdersDAC _dac;

        #endregion

        #region Constructors

        public SubOrdersBC()
        {
            ResetDAC();
        }

        #endregion

        #region CRUD Methods
        private void ResetDAC()
        {
            _dac = new SubOrdersDAC();
        }

        public void Create(SubOrders subOrder)
        {
            _dac.Create(subOrder);
        }

        public SubOrders Read(int subOrderID)
        {
            return _dac.Read(subOrder => subOrder.SubOrderID == subOrderID);
        }

        public IEnumerable<SubOrders> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(SubOrders subOrder)
        {
            _dac.Update(subOrder);
        }

        public void Delete(SubOrders subOrder)
        {
            _dac.Delete(subOrder);
        }

        /// <summary>
        /// Create, Update and Delete never call this themselves; it is the only method here that
        /// invokes the DAC's SaveChanges.
        /// </summary>
        public void SaveChanges()
        {
            _dac.SaveChanges();
        }
        #endregion
    }
}
