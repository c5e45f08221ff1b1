/*
 * Option row for "MasterOptions", keyed by MasterOptionsID. It stores location and category as
 * name strings rather than by the OptionLocationID or OptionCategoryID keys.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("MasterOptions")]
    [DataServiceKeyAttribute("MasterOptionsID")]
    public partial class MasterOptions
    {
        public int MasterOptionsID { get; set; }
        public string OptionName { get; set; }
        public string Description { get; set; }
        public string OptionLocationName { get; set; }
        public string OptionCategoryName { get; set; }
    }
}
