/*
 * Handles custom field definitions for orders through one OrdersCustomFieldsDAC created in the
 * constructor. Callers can create, read, list, update and delete definitions, and SaveChanges goes
 * to that same DAC, returning its Result to the caller.
 */
using System.Collections.Generic;
using RenlaDex.EntityFrameworkDAC;
using SelraLin.EntityFramework;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
	public class OrdersCustomFieldsBC
	{
		private OrdersCustomFieldsDAC _dac;

		public OrdersCustomFieldsBC()
		{
			ResetDAC();
		}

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

		public Result SaveChanges()
		{
			return _dac.SaveChanges();
		}
	}
}
