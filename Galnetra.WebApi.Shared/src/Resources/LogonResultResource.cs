/*
 * Logon outcome: a success flag, with message text, stack trace text and a signature string.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class LogonResultResource : LinkableResource
    {
        public bool Result { get; set; }
        public string ResultMessage { get; set; }
        public string ResultStackTrace { get; set; }
        public string Signature { get; set; }
    }
}
