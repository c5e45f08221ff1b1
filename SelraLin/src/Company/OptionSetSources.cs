/*
 * Data service entity in set OptionSetSources, keyed by ID, with a NAME string and required
 * integers START and END.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("ID")]
	[EntitySet("OptionSetSources")]
    public partial class OptionSetSources
    {
    	public int ID { get; set; }
    	public string NAME { get; set; }
    	public int START { get; set; }
    	public int END { get; set; }
    }
}
