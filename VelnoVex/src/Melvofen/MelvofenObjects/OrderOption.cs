/*
 * Carries one option name as a single settable string with no logic.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class OrderOption
    {
        private string _optionName;

        public string OptionName
        {
            get { return _optionName; }
            set { _optionName = value; }
        }
    }
}
