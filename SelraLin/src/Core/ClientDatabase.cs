/*
 * Data service entity in set ClientDatabase, keyed by DatabaseID, holding DatabaseName, Company
 * and two path strings, OPS_SOURCE_PROJECT_PATH and OPS_OUTPUT_PROJECT_PATH.
 */
namespace SelraLin.Core
{
    using System.Data.Services.Common;
    
    [DataServiceKey("DatabaseID")]
	[EntitySet("ClientDatabase")]
    public partial class ClientDatabase
    {
    	public int DatabaseID { get; set; }
    	public string DatabaseName { get; set; }
    	public string Company { get; set; }
    	public string OPS_SOURCE_PROJECT_PATH { get; set; }
    	public string OPS_OUTPUT_PROJECT_PATH { get; set; }
    }
}
