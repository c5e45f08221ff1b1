/*
 * Forwards order type create, read, update and delete calls to one OrderTypesDAC. ReadAll with a
 * LINQ expression lets callers filter, Read matches on OrderTypeID, and SaveChanges returns the
 * DAC's Result.
 */
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System;
using System.Collections.Generic;

namespace VelnoVex.EntityFramework
{
    public class OrderTypesBC
    {
        /// <summary>
        /// Set once by the constructor, and every call on this instance shares it.
        /// </summary>
        private OrderTypesDAC _dac;

        public OrderTypesBC() => ResetDAC();

        private void ResetDAC() => _dac = new OrderTypesDAC();

        public void Create(OrderTypes orderType) => _dac.Create(orderType);
        public OrderTypes Read(int orderTypeId) => _dac.Read(OrderType => OrderType.OrderTypeID == orderTypeId);

        public IEnumerable<OrderTypes> ReadAll() => _dac.ReadAll();
        public IEnumerable<OrderTypes> ReadAll(System.Linq.Expressions.Expression<Func<OrderTypes, bool>> predicate) => _dac.ReadAll(predicate);

        public void Update(OrderTypes orderType) => _dac.Update(orderType);
        public void Delete(OrderTypes orderType) => _dac.Delete(orderType);
        public Result SaveChanges() => _dac.SaveChanges();

    }
}
