/*
 * Represents a user by ID and name, and gathers that user's error log, command log and company
 * settings rows as navigation collections.
 */
namespace SelraLin.EntityFramework
{
    using System.Collections.Generic;
    using System.Data.Services.Common;
    
    [EntitySet("User")]
    [DataServiceKey("UserID")]
    public class User
    {
        public User()
        {
            // All three collections start empty, so entries can be added without null checks.
            this.ErrorLog = new HashSet<ErrorLog>();
            this.CommandLog = new HashSet<CommandLog>();
            this.CompanySettings = new HashSet<CompanySettings>();
        }
    
        public int UserID { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<ErrorLog> ErrorLog { get; set; }
        public virtual ICollection<CommandLog> CommandLog { get; set; }
        public virtual ICollection<CompanySettings> CompanySettings { get; set; }
    }
}
