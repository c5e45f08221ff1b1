/*
 * Data class for the "CustomCollectCodes" entity set, keyed by CustomCodeID. ObjectClassID is
 * nullable, so a row need not reference an object class.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("CustomCollectCodes")]
    [DataServiceKeyAttribute("CustomCodeID")]
    public partial class CustomCollectCodes
    {
        public int CustomCodeID { get; set; }
        public Nullable<int> ObjectClassID { get; set; }
        public string StyleFilter { get; set; }
        public string CodeFormat { get; set; }
    }
}
