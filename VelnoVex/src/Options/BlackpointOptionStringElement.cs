/*
 * Wraps one token string produced when an option string is split.
 */
namespace VelnoVex.Options
{
    public class BlackpointOptionStringElement
    {
        public string Value { get; set; }

        public BlackpointOptionStringElement(string elememtString)
        {
            Value = elememtString;
        }

    }
}
