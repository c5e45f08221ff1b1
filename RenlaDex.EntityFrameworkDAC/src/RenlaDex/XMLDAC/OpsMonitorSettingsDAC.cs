/*
 * Binds BaseXMLDAC to OpsMonitorSettings items, passing path and root element through.
 */
using SelraLin.XML;

namespace RenlaDex.XMLDAC
{
    public class OpsMonitorSettingsDAC : BaseXMLDAC<OpsMonitorSettings>
    {
        public OpsMonitorSettingsDAC(string fullFilePath, string rootElement) : base(fullFilePath, rootElement)
        {
        }
    }
}
