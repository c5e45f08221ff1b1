/*
 * Lists arrow shapes and button interaction states used by option forms.
 */
namespace CynoVia.Options.Forms
{
    public enum ArrowStyle
    {
        Flat,
        Notch,
        Point
    }

    public enum eButtonAction
    {
        PRESSED = 1,
        FOCUS = 2,
        MOUSEOVER = 3,
        ENABLED = 4
    }
}
