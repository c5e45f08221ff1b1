/*
 * Forwards OrdersCustomFields create, read, update, delete and save calls to an
 * OrdersCustomFieldsDAC that the constructor creates for this instance.
 */
using RenlaDex.EntityFrameworkDAC.Core;
using SelraLin.Core;
using System.Collections.Generic;

namespace VelnoVex.Core
{
    public class OrdersCustomFieldsBC
    {
        #region Variables and Properties

        /// <summary>
        /// Assigned only by ResetDAC, so every method on this instance uses the same DAC.
        /// </summary>
        private OrdersCustomFieldsDAC _dac;

        #endregion

        #region Constructors

        public OrdersCustomFieldsBC()
        {
            ResetDAC();
        }

        #endregion
        #region CRUD Methods
        private void ResetDAC()
        {
            _dac = new OrdersCustomFieldsDAC();
        }

        public void Create(OrdersCustomFields orderCustomData)
        {
            _dac.Create(orderCustomData);
        }

        public OrdersCustomFields Read(int id, int fieldId)
        {
            // The predicate compares only the record's ID with id; fieldId plays no part in the
            // match.
            return _dac.Read(ocd => ocd.ID == id);
        }

        public IEnumerable<OrdersCustomFields> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(OrdersCustomFields orderCustomData)
        {
            _dac.Update(orderCustomData);
        }

        public void Delete(OrdersCustomFields orderCustomData)
        {
            _dac.Delete(orderCustomData);
        }

        /// <summary>
        /// Create, Update and Delete do not call this; it is the single route to the DAC's
        /// SaveChanges.
        /// </summary>
        public void SaveChanges()
        {
            _dac.SaveChanges();
        }

        #endregion
    }
}
