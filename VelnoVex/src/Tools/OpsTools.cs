using VelnoVex.EntityFramework;
using SelraLin.EntityFramework;

namespace VelnoVex.Tools
{
    /// <summary>
    /// Helpers that connect running processes to orders.
    /// </summary>
    public static class OpsTools
    {
        /// <summary>
        /// 
        /// Retrieves OpsStatus based upon processId.
        /// ~ If OpsStatus does not exist, null is returned.
        /// 
        /// Retrieves OpsOrder for OpsStatus.
        /// ~ If OpsOrder does not exist, null is returned.
        /// 
        /// </summary>
        public static int? GetOrderIdFromProcessId(int processId)
        {
            int? returnValue = null;

            OpsStatusBC OpsStatusBC = new OpsStatusBC();
            OpsStatus currentOpsStatus = OpsStatusBC.ReadOpsStatusOnCurrentMachine(processId);
            if (currentOpsStatus != null)
            {
                OrdersBC OrdersBC = new OrdersBC();
                Orders currentOrders = OrdersBC.ReadFromOpsId(currentOpsStatus.OpsId);
                if (currentOrders != null)
                {
                    returnValue = currentOrders.OrderID;
                }
            }
            
            return returnValue;
        }
    }
}
