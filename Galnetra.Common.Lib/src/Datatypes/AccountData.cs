namespace Galnetra.Common.Datatypes
{
    /// <summary>
    /// The account fields read from and written to the licensing API.
    /// </summary>
    public class AccountData
    {
        public string AccountID { get; set; }
        public string AccountName { get; set; }
        public string SlaID { get; set; }
        public string GalnetraClientNumber { get; set; }
        public string AccountAddress { get; set; }
        public string AccountCity { get; set; }
        public string AccountState { get; set; }
        public string AccountStateID { get; set; }
        public string ZipCode { get; set; }
        public string AccountCountry { get; set; }
        public string AccountCountryID { get; set; }
        public string PhoneNumber { get; set; }
        public string GalnetraProductsDor { get; set; }
        public string WmsConsultant { get; set; }
        public string DatabaseConsultant { get; set; }
        public string AccountingConsultant { get; set; }
        public string AccountSIC { get; set; }
        public string CurrentWmsVersion { get; set; }
        public string AccountDateModified { get; set; }
    }
}
