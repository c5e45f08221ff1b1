/*
 * Error type lookup keyed by ErrorTypeID, with a Name and the ErrorLog entries of that type.
 */
namespace SelraLin.EntityFramework
{
    using System.Collections.Generic;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("ErrorType")]
    [DataServiceKeyAttribute("ErrorTypeID")]
    public partial class ErrorType
    {
        /// <summary>
        /// ErrorLog starts empty, so entries can be added to a new type without a null check.
        /// </summary>
        public ErrorType()
        {
            this.ErrorLog = new HashSet<ErrorLog>();
        }
    
        public int ErrorTypeID { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<ErrorLog> ErrorLog { get; set; }
    }
}
