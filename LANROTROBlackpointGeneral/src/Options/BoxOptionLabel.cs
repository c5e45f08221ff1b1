namespace LANROTROBlackpointGeneral.Options
{
    /// <summary>
    /// The auto-label of a box option.
    /// </summary>
    public static class BoxOptionLabel
    {
        /// <summary>
        /// What the label shows; stored upper-cased under BoxOptionLabelDescriptionType.
        /// </summary>
        public enum Type
        {
            CODE,
            DESC,
            CODE_ABOVE_DESC,
            DESC_ABOVE_CODE
        }
    }
}
