/*
 * Forwards Orders create, read, update, delete and save calls to an OrdersDAC owned by the
 * instance, with reads picking one order by its integer OrderID.
 */
using RenlaDex.EntityFrameworkDAC.Core;
using SelraLin.Core;
using System.Collections.Generic;

namespace VelnoVex.Core
{
    public class OrdersBC
    {
        #region Variables and Properties

        /// <summary>
        /// Built once by ResetDAC during construction and never shared with another OrdersBC.
        /// </summary>
        private OrdersDAC _dac;

        #endregion

        #region Constructors

        public OrdersBC()
        {
            ResetDAC();
        }

        #endregion

        #region CRUD Methods
        private void ResetDAC()
        {
            _dac = new OrdersDAC();
        }

        public void Create(Orders order)
        {
            _dac.Create(order);
        }

        public Orders Read(int orderID)
        {
            return _dac.Read(order => order.OrderID == orderID);
        }

        public IEnumerable<Orders> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(Orders order)
        {
            _dac.Update(order);
        }

        public void Delete(Orders order)
        {
            _dac.Delete(order);
        }

        /// <summary>
        /// Create, Update and Delete do not call this; it is the only call here to the DAC's
        /// SaveChanges.
        /// </summary>
        public void SaveChanges()
        {
            _dac.SaveChanges();
        }
        #endregion
    }
}
