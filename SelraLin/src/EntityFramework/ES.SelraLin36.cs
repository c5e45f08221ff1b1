/*
 * User row for the "SecurityUsers" set, keyed by the integer UserID and holding a WindowsUserName
 * string.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("SecurityUsers")]
    [DataServiceKeyAttribute("UserID")]
    public partial class SecurityUsers
    {
        public int UserID { get; set; }
        public string WindowsUserName { get; set; }
    }
}
