/*
 * Handles order records through one OrdersDAC, with lookups by OrderID or OpsId and a filtered
 * list of orders for one machine.
 */
using System.Collections.Generic;
using RenlaDex.EntityFrameworkDAC;
using SelraLin.EntityFramework;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
	public class OrdersBC
	{
		private OrdersDAC _dac;

		public OrdersBC()
		{
			ResetDAC();
		}

		private void ResetDAC()
		{
			_dac = new OrdersDAC();
		}

		#region CRUD
		public void Create(Orders order)
		{
			_dac.Create(order);
		}

		public Orders Read(int orderID)
		{
			return _dac.Read(order => order.OrderID == orderID);
		}

		public Orders ReadFromOpsId(int opsId)
		{
			// Matches on OpsId rather than OrderID. If several orders share an OpsId, the DAC's
			// Read decides which one returns.
			return _dac.Read(order => order.OpsId == opsId);
		}

		public IEnumerable<Orders> ReadFromMachineNameLimitedStatuses(string machineName)
		{
			// Keeps only orders whose OPS_NAME equals machineName and whose Status is exactly
			// ASSIGNED, SENDING, PROCESSING or LATE. Because == is used, any other status value or
			// spelling is left out.
			return _dac.ReadAll(order => order.OPS_NAME == machineName && (order.Status == "ASSIGNED" || order.Status == "SENDING" || order.Status == "PROCESSING" || order.Status == "LATE"));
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
		#endregion

		public Result SaveChanges()
		{
			return _dac.SaveChanges();
		}
	}
}
