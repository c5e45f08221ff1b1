/*
 * Closes BaseXMLDAC over BOMCollectConstruct; both constructor arguments pass unchanged to the
 * base constructor.
 */
namespace RenlaDex.XMLDAC
{
    using SelraLin.XML;


    public class BOMCollectConstructsDAC : BaseXMLDAC<BOMCollectConstruct>
    {
        public BOMCollectConstructsDAC(string fullFilePath, string rootElement) : base(fullFilePath, rootElement)
        {
        }
    }
}
