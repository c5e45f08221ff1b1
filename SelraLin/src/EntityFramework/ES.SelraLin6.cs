/*
 * Location lookup keyed by LocationID. The location text is held in Location1, with a separate
 * Description.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("Location")]
    [DataServiceKeyAttribute("LocationID")]
    public partial class Location
    {
        public int LocationID { get; set; }
        public string Location1 { get; set; }
        public string Description { get; set; }
    }
}
