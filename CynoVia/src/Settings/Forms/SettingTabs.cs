/*
 * Lists settings tabs; ZERO holds value 0, so LICENSE is 1.
 */
namespace CynoVia.Settings.Forms
{
    public enum SettingTabs
    {
        ZERO,
        LICENSE,
        OPTIONS,
        AUTODIM,
        BOM,
        NETWORK,
        TOOLS,
        FILE_SETTINGS,
        OPTION_SETS
    }
}
