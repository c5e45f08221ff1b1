/*
 * Names mirror choices; Unknown comes first, so it is the enum's default value.
 */
namespace SelraLin.XML
{
    public enum MirrorMode
    {
        Unknown,
        YAxis,
        XAxis,
        None
    }
}
