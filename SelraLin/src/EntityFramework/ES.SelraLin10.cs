/*
 * Model entity keyed by ModelID, with a name, a project directory and navigation collections to
 * its ErrorLog and CommandLog rows.
 */
namespace SelraLin.EntityFramework
{
    using System.Collections.Generic;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("Model")]
    [DataServiceKeyAttribute("ModelID")]
    public partial class Model
    {
        /// <summary>
        /// The constructor creates both sets empty, so log entries can be added to a new Model
        /// without a null check.
        /// </summary>
        public Model()
        {
            this.ErrorLog = new HashSet<ErrorLog>();
            this.CommandLog = new HashSet<CommandLog>();
        }
    
        public int ModelID { get; set; }
        public string Name { get; set; }
        public string ProjectDirectory { get; set; }
    
        public virtual ICollection<ErrorLog> ErrorLog { get; set; }
        public virtual ICollection<CommandLog> CommandLog { get; set; }
    }
}
