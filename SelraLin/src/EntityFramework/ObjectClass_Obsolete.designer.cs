#pragma warning disable 1591

namespace SelraLin.EntityFramework
{
	using System.Data.Services.Common;

	/// <summary>
	/// There are no comments for ObjectClass_Obsolete in the schema.
	/// </summary>
	[DataServiceKeyAttribute("ObjectClassID")]
	[EntitySetAttribute("ObjectClass_Obsolete")]
	public class ObjectClass_Obsolete
	{
		public int ObjectClassID { get; set; }
		public string ObjectClass { get; set; }
		public int? DefaultUnit { get; set; }
		public string DefaultCalcRule { get; set; }
		public int? DefaultCategoryID { get; set; }
		public int? CalcRuleID { get; set; }
	
		public virtual Units Units { get; set; }
	}
}
#pragma warning restore 1591
