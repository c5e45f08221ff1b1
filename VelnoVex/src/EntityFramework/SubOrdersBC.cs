/*
 * Handles sub-order records through one SubOrdersDAC created in the constructor, with lookup by
 * SubOrderID and full listing. SaveChanges goes to that same DAC and returns its Result.
 */
using System.Collections.Generic;
using RenlaDex.EntityFrameworkDAC;
using SelraLin.EntityFramework;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
	public class SubOrdersBC
	{
		private SubOrdersDAC _dac;

		public SubOrdersBC()
		{
			ResetDAC();
		}

		private void ResetDAC()
		{
			_dac = new SubOrdersDAC();
		}

		public void Create(SubOrders subOrder)
		{
			_dac.Create(subOrder);
		}

		public SubOrders Read(int subOrderID)
		{
			// Matches SubOrderID exactly through a predicate passed to the DAC's Read.
			return _dac.Read(subOrder => subOrder.SubOrderID == subOrderID);
		}

		public IEnumerable<SubOrders> ReadAll()
		{
			return _dac.ReadAll();
		}

		public void Update(SubOrders subOrder)
		{
			_dac.Update(subOrder);
		}

		public void Delete(SubOrders subOrder)
		{
			_dac.Delete(subOrder);
		}

		public Result SaveChanges()
		{
			return _dac.SaveChanges();
		}
	}
}
