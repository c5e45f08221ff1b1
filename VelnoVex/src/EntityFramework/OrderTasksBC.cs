/*
 * Passes order task operations straight to one OrderTasksDAC. It adds a filtered ReadAll that
 * takes a LINQ expression, and a helper that returns one order type's tasks in priority order.
 */
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelnoVex.EntityFramework
{
    public class OrderTasksBC
    {
        private OrderTasksDAC _dac;

        public OrderTasksBC() => ResetDAC();

        private void ResetDAC() => _dac = new OrderTasksDAC();

        public void Create(OrderTasks orderTask) => _dac.Create(orderTask);
        public OrderTasks Read(int orderTaskId) => _dac.Read(orderTask => orderTask.OrderTaskID == orderTaskId);

        /// <summary>
        /// Filters through the predicate overload, then sorts in memory by Priority, ascending:
        /// priorities 3, 1, 2 come back as 1, 2, 3. Equal priorities keep the order the DAC
        /// returned.
        /// </summary>
        public IEnumerable<OrderTasks> GetAllTasksForTypeId(int orderTypeId) => ReadAll(ot => ot.OrderTypeID == orderTypeId)
                                                                                    .OrderBy(ot => ot.Priority);

        public IEnumerable<OrderTasks> ReadAll() => _dac.ReadAll();
        public IEnumerable<OrderTasks> ReadAll(System.Linq.Expressions.Expression<Func<OrderTasks, bool>> predicate) => _dac.ReadAll(predicate);
        public void Update(OrderTasks orderTask) => _dac.Update(orderTask);
        public void Delete(OrderTasks orderTask) => _dac.Delete(orderTask);
        public Result SaveChanges() => _dac.SaveChanges();

    }
}
