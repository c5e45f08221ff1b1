#pragma warning disable 1591

namespace SelraLin.EntityFramework
{
	using System.Data.Services.Common;

	/// <summary>
	/// There are no comments for ExtMasterOptionSetNames in the schema.
	/// </summary>
	[DataServiceKeyAttribute("ExtMasterOptionSetID")]
	[EntitySetAttribute("ExtMasterOptionSetNames")]
	public class ExtMasterOptionSetNames
	{
		public int ExtMasterOptionSetID { get; set; }
		public string ExtMasterOptionSetdescription { get; set; }
	}
}
#pragma warning restore 1591
