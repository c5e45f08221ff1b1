/*
 * Data service entity in set SecurityUsers, keyed by UserID, storing a WindowsUserName string.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("UserID")]
	[EntitySet("SecurityUsers")]
    public partial class SecurityUsers
    {
    	public int UserID { get; set; }
    	public string WindowsUserName { get; set; }
    }
}
