namespace LANROTROBlackpointGeneral.Melvofen
{
    /// <summary>
    /// One option string of one business unit as the portal's 231/411 sheets list it: Id is the
    /// BOMUseOptionStrings row, BusinessUnit the unit's portal id (or its name).
    /// </summary>
    public class BomUseOptionStringData
    {
        public int Id { get; set; }

        public string OptionString { get; set; }

        public int BusinessUnitId { get; set; }

        public string BusinessUnit { get; set; }

        /// <summary>
        /// The Id as the text that the sheets join into BOM keys and names.
        /// </summary>
        public string IdKey
        {
            get { return Id.ToString(); }
        }
    }
}
