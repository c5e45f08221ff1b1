/*
 * Data class for the "MonitorDialogHandler" set, keyed by MonitorDialogHandlerID. Each row pairs a
 * WindowCaption with an Action and Text, and Active is a non-nullable flag that is false unless
 * set.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("MonitorDialogHandler")]
    [DataServiceKeyAttribute("MonitorDialogHandlerID")]
    public partial class MonitorDialogHandler
    {
        public int MonitorDialogHandlerID { get; set; }
        public bool Active { get; set; }
        public string Name { get; set; }
        public string WindowCaption { get; set; }
        public string Action { get; set; }
        public string Text { get; set; }
    }
}
