/*
 * Entity for a key and value setting with scope, category and a parameter string, plus optional
 * audit fields for the user and machine that last changed it and when.
 */
using System;

namespace SelraLin.EntityFramework
{
    [System.Data.Services.Common.EntitySetAttribute("CompanySettings")]
    [System.Data.Services.Common.DataServiceKeyAttribute("ID")]
    public partial class CompanySettings
    {

        public int ID { get; set; }

        public string SettingKey { get; set; }

        public string SettingValue { get; set; }

        public string SettingScope { get; set; }

        public string SettingCategory { get; set; }

        public string SettingParam { get; set; }

        /// <summary>
        /// All four audit fields are nullable, so a setting may carry no record of who, where or
        /// when it was last changed.
        /// </summary>
        public Nullable<int> LastModifiedById { get; set; }

        public Nullable<int> LastModifiedByMachineId { get; set; }

        public Nullable<System.DateTime> LastModifiedTime { get; set; }

        public string LastModifiedFrom { get; set; }

        public virtual Machine Machine { get; set; }

        public virtual User User { get; set; }
    }
}
