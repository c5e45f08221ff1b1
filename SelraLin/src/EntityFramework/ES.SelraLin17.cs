/*
 * Lookup entity for the "OptionCategory" set whose key, OptionCategoryID, is a string rather than
 * an integer. It also holds a name and a description.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OptionCategory")]
    [DataServiceKeyAttribute("OptionCategoryID")]
    public partial class OptionCategory
    {
        public string OptionCategoryID { get; set; }
        public string OptionCategoryName { get; set; }
        public string OptionCategoryDescription { get; set; }
    }
}
