#pragma warning disable 1591

namespace SelraLin.EntityFramework
{
	using System.Data.Services.Common;

	/// <summary>
	/// There are no comments for ExtMasterOptionSets in the schema.
	/// </summary>
	[DataServiceKeyAttribute("ID")]
	[EntitySetAttribute("ExtMasterOptionSets")]
	public class ExtMasterOptionSets
	{
		public int ID { get; set; }
		public int ExtMasterOptionSetID { get; set; }
		public int MasterOptionID { get; set; }
	}
}
#pragma warning restore 1591
