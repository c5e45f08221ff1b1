/*
 * Data service entity in set ObjectClassCustomParameters, keyed by CustomParameterID, tying a
 * required ObjectClassID to ParameterClass and ParameterString text.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("CustomParameterID")]
	[EntitySet("ObjectClassCustomParameters")]
    public partial class ObjectClassCustomParameters
    {
    	public int CustomParameterID { get; set; }
    	public int ObjectClassID { get; set; }
    	public string ParameterClass { get; set; }
    	public string ParameterString { get; set; }
    }
}
