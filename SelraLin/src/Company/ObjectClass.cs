/*
 * Data service entity in set ObjectClass, keyed by ObjectClassID. It has nullable DefaultUnit and
 * DefaultCategoryID values, a DefaultCalcRule string beside a nullable CalcRuleID, and a Units
 * navigation.
 */
namespace SelraLin.Company
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("ObjectClassID")]
	[EntitySet("ObjectClass")]
    public partial class ObjectClass
    {
    	public int ObjectClassID { get; set; }
    	public string ObjectClass1 { get; set; }
    	public Nullable<int> DefaultUnit { get; set; }
    	public string DefaultCalcRule { get; set; }
    	public Nullable<int> DefaultCategoryID { get; set; }
    	public Nullable<int> CalcRuleID { get; set; }
    
        /// <summary>
        /// This is virtual for proxy lazy loading; without proxies it is null until loaded.
        /// </summary>
        public virtual Units Units { get; set; }
    }
}
