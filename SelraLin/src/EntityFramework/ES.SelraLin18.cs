/*
 * Lookup entity for the "OptionLocation" set, keyed by the string OptionLocationID, with a name
 * and a description. It has the same shape as OptionCategory.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OptionLocation")]
    [DataServiceKeyAttribute("OptionLocationID")]
    public partial class OptionLocation
    {
        public string OptionLocationID { get; set; }
        public string OptionLocationName { get; set; }
        public string OptionLocationDescription { get; set; }
    }
}
