/*
 * Binds BaseXMLDAC to BOMCollectConstruct items; path and root element go straight to the base.
 */
using SelraLin.XML;

namespace RenlaDex.XMLDAC
{
    public class BOMCollectConstructsBlacklistDAC : BaseXMLDAC<BOMCollectConstruct>
    {
        public BOMCollectConstructsBlacklistDAC(string fullFilePath, string rootElement) : base(fullFilePath, rootElement)
        {
        }
    }
}
