/*
 * Names the company settings keys, the setting categories and the scopes a setting can apply to.
 */
namespace VelnoVex.EntityFramework
{
    public enum CompanySettingsKey
    {
        BP_SERVICE_PORT_RANGE,
        OPS_MONITOR_AUTOSTART_ACA,
        OPS_MONITOR_CHECK_INTERVAL,
    }

    public enum SettingCategory
    {
        OPSMONITOR
    }
    public enum SettingScope
    {
        COMPANY,
        MACHINE,
        PROJECT,
        USER       
    }
}
