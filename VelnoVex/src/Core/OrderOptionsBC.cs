/*
 * Exposes OrderOptions records through create, read, update, delete and save calls, each passed
 * straight to an OrderOptionsDAC held by the instance. Reads select a single record by the integer
 * OrderOptionID.
 */
using RenlaDex.EntityFrameworkDAC.Core;
using SelraLin.Core;
using System.Collections.Generic;

namespace VelnoVex.Core
{
    public class OrderOptionsBC
    {
        #region Variables and Properties

        /// <summary>
        /// Created by ResetDAC when the object is constructed and used by every method afterwards.
        /// </summary>
        private OrderOptionsDAC _dac;

        #endregion

        #region Constructors

        public OrderOptionsBC()
        {
            ResetDAC();
        }
        #endregion

        #region CRUD Methods
        private void ResetDAC()
        {
            _dac = new OrderOptionsDAC();
        }

        public void Create(OrderOptions orderOptions)
        {
            _dac.Create(orderOptions);
        }

        public OrderOptions Read(int orderOptionsID)
        {
            return _dac.Read(orderOpt => orderOpt.OrderOptionID == orderOptionsID);
        }

        public IEnumerable<OrderOptions> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(OrderOptions orderOptions)
        {
            _dac.Update(orderOptions);
        }

        public void Delete(OrderOptions orderOptions)
        {
            _dac.Delete(orderOptions);
        }

        /// <summary>
        /// The other methods do not call this, so it is the only route by which this class invokes
        /// the DAC's SaveChanges.
        /// </summary>
        public void SaveChanges()
        {
            _dac.SaveChanges();
        }
        #endregion
    }
}
