/*
 * Data service entity in set CompanySettings, keyed by integer ID rather than SettingKey, so the
 * key alone does not stop two rows from sharing a SettingKey. All five Setting fields are plain
 * strings.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("ID")]
	[EntitySet("CompanySettings")]
    public partial class CompanySettings
    {
    	public int ID { get; set; }
    	public string SettingKey { get; set; }
    	public string SettingValue { get; set; }
    	public string SettingScope { get; set; }
    	public string SettingCategory { get; set; }
    	public string SettingParam { get; set; }
    }
}
