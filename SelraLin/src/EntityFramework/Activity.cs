/*
 * Entity row for an activity, keyed by ActivityID, exposed as the Activity data service set and
 * tied to a category through CategoryID.
 */
namespace SelraLin.EntityFramework
{


    [System.Data.Services.Common.EntitySetAttribute("Activity")]
    [System.Data.Services.Common.DataServiceKeyAttribute("ActivityID")]
    public partial class Activity
    {

        public int ActivityID { get; set; }

        public string Activity1 { get; set; }

        public string Description { get; set; }

        public int CategoryID { get; set; }
    }
}
