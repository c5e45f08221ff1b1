#pragma warning disable 1591

namespace SelraLin.EntityFramework
{
	using System.Data.Services.Common;

	/// <summary>
	/// There are no comments for OpsOrderOptions in the schema.
	/// </summary>
	[DataServiceKeyAttribute("OptionRowID")]
	[EntitySetAttribute("OpsOrderOptions")]
	public class OpsOrderOptions
	{
		public int OptionRowID { get; set; }
		public int? OrderID { get; set; }
		public int? MasterOptionsID { get; set; }
	}
}
#pragma warning restore 1591
