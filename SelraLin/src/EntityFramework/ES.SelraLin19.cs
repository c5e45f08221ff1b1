/*
 * Data class for "OptionSetSources", keyed by ID, pairing a NAME with required integer START and
 * END values.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OptionSetSources")]
    [DataServiceKeyAttribute("ID")]
    public partial class OptionSetSources
    {
        public int ID { get; set; }
        public string NAME { get; set; }
        public int START { get; set; }
        public int END { get; set; }
    }
}
