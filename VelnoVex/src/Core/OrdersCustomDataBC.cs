/*
 * Forwards OrdersCustomData create, read, update, delete and save calls to an OrdersCustomDataDAC
 * created for this instance. A stored value belongs to one order and one custom field, so reads
 * take both ids.
 */
using RenlaDex.EntityFrameworkDAC.Core;
using SelraLin.Core;
using System.Collections.Generic;

namespace VelnoVex.Core
{
    public class OrdersCustomDataBC
    {
        #region Variables and Properties

        /// <summary>
        /// Set once by ResetDAC from the constructor.
        /// </summary>
        private OrdersCustomDataDAC _dac;

        #endregion

        #region Constructors

        public OrdersCustomDataBC()
        {
            ResetDAC();
        }

        #endregion
        #region CRUD Methods
        private void ResetDAC()
        {
            _dac = new OrdersCustomDataDAC();
        }

        public void Create(OrdersCustomData orderCustomData)
        {
            _dac.Create(orderCustomData);
        }

        public OrdersCustomData Read(int orderId, int fieldId)
        {
            // Both ids must match: for orderId 7 and fieldId 3 only a row with OrderID 7 and
            // OrdersCustomFieldsID 3 qualifies.
            return _dac.Read(ocd => ocd.OrderID == orderId && ocd.OrdersCustomFieldsID == fieldId);
        }

        public IEnumerable<OrdersCustomData> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(OrdersCustomData orderCustomData)
        {
            _dac.Update(orderCustomData);
        }

        public void Delete(OrdersCustomData orderCustomData)
        {
            _dac.Delete(orderCustomData);
        }

        /// <summary>
        /// The only method here that calls the DAC's SaveChanges; the others never do.
        /// </summary>
        public void SaveChanges()
        {
            _dac.SaveChanges();
        }
        #endregion
    }
}
