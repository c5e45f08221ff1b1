namespace LANROTRODatabaseWrapper.BlackpointWebService
{
    /// <summary>
    /// One option string of one business unit, with the Id of its BOMUseOptionStrings row.
    /// </summary>
    public class BomUseOptionStringDataComposite
    {
        public int Id { get; set; }

        public string OptionString { get; set; }

        public int BusinessUnitId { get; set; }
    }
}
