#pragma warning disable 1591

namespace SelraLin.EntityFramework
{
	using System.Data.Services.Common;

	/// <summary>
	/// There are no comments for OpsOrders in the schema.
	/// </summary>
	[DataServiceKeyAttribute("OrderID")]
	[EntitySetAttribute("OpsOrders")]
	public class OpsOrders
	{
		public int OrderID { get; set; }
		public string Status { get; set; }
		public string OrderType { get; set; }
		public string DateCreated { get; set; }
		public string FullSourceModelPath { get; set; }
		public string SourceModelName { get; set; }
		public string NewModelName { get; set; }
		public string Community { get; set; }
		public string Lot { get; set; }
		public string SendTo { get; set; }
        public string Plotter { get; set; }
		public string NewOrdersFolder { get; set; }
        public string OutputFile { get; set; }
	}
}
#pragma warning restore 1591
