namespace Galnetra.Common.Lib.Strings
{
    /// <summary>
    /// A named string value, such as an extra HTTP header.
    /// </summary>
    public class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
