namespace Galnetra.Common.Datatypes
{
    /// <summary>
    /// One customer contact of an account, as read from and written to the licensing API.
    /// </summary>
    public class CustomerData
    {
        public string ContactID { get; set; }
        public string AccountID { get; set; }
        public string AccountName { get; set; }
        public string ContactStatusID { get; set; }
        public string ContactStatus { get; set; }
        public string ContactSlaID { get; set; }
        public string ContactLastName { get; set; }
        public string ContactFirstName { get; set; }
        public string ContactEmail { get; set; }
        public bool PrimaryContact { get; set; }
        public string ContactTitle { get; set; }
        public string ContactPhone { get; set; }
        public string ContactExtension { get; set; }
        public string ContactMobile { get; set; }
        public string ContactFax { get; set; }
        public string ContactAddress { get; set; }
        public string ContactCity { get; set; }
        public string ContactZip { get; set; }
        public string ContactState { get; set; }
        public bool NoEmails { get; set; }
        public string ContactDateUpdated { get; set; }
    }
}
