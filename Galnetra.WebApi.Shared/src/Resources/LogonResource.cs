/*
 * Logon request fields: a company number, a user name and a password, plus the inherited Links.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class LogonResource: LinkableResource
    {
        public int CompanyNumber { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
