/*
 * Entity for a category with an optional default activity.
 */
using System;

namespace SelraLin.EntityFramework
{


    [System.Data.Services.Common.EntitySetAttribute("Category")]
    [System.Data.Services.Common.DataServiceKeyAttribute("CategoryID")]
    public partial class Category
    {

        public int CategoryID { get; set; }

        public string Category1 { get; set; }

        public string Description { get; set; }

        public Nullable<int> DefaultActivityID { get; set; }

        /// <summary>
        /// This navigation is not virtual, so it cannot be lazy-loaded; it stays null unless loaded
        /// explicitly or set by the caller.
        /// </summary>
        public Activity DefaultActivity { get; set; }
    }
}
