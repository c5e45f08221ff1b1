/*
 * Handles order option records through one OrderOptionsDAC created in the constructor, with lookup
 * by OrderOptionID and full listing. SaveChanges goes to the same DAC that received the Create,
 * Update or Delete calls.
 */
using System.Collections.Generic;
using RenlaDex.EntityFrameworkDAC;
using SelraLin.EntityFramework;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
	public class OrderOptionsBC
	{
		private OrderOptionsDAC _dac;

		public OrderOptionsBC()
		{
			ResetDAC();
		}

		private void ResetDAC()
		{
			_dac = new OrderOptionsDAC();
		}

		#region CRUD
		public void Create(OrderOptions orderOptions)
		{
			_dac.Create(orderOptions);
		}

		public OrderOptions Read(int orderOptionsID)
		{
			// Matches the OrderOptionID column against the given ID through a predicate passed to
			// the DAC.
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
		#endregion

		public Result SaveChanges()
		{
			return _dac.SaveChanges();
		}
	}
}
