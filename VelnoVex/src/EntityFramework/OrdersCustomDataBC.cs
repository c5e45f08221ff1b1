/*
 * Handles custom data values on orders through one OrdersCustomDataDAC created in the constructor.
 * A single value is found by the pair of order ID and custom field ID.
 */
using System.Collections.Generic;
using RenlaDex.EntityFrameworkDAC;
using SelraLin.EntityFramework;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
	public class OrdersCustomDataBC
	{
		private OrdersCustomDataDAC _dac;

		public OrdersCustomDataBC()
		{
			ResetDAC();
		}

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
			// Both OrderID and OrdersCustomFieldsID must match. For example, orderId 5 with
			// fieldId 2 finds only the row for field 2 on order 5, not other fields of that order.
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

		public Result SaveChanges()
		{
			return _dac.SaveChanges();
		}
	}
}
