namespace Galnetra.Common.Datatypes
{
    /// <summary>
    /// SMTP server settings: server, port, encryption, credentials and default sender.
    /// </summary>
    public class SMTPData
    {
        public string ServerName { get; set; }
        public int Port { get; set; }
        public bool UseTLSEncryption { get; set; }
        public bool Authenticate { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DefaultFromAddress { get; set; }
        public string DefaultFromName { get; set; }
    }
}
