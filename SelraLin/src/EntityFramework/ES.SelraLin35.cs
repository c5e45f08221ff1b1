/*
 * Security type lookup in the "SecurityTypes" set, keyed by the integer TypeID, with a
 * TypeDescription text.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("SecurityTypes")]
    [DataServiceKeyAttribute("TypeID")]
    public partial class SecurityTypes
    {
        public int TypeID { get; set; }
        public string TypeDescription { get; set; }
    }
}
