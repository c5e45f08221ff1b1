/*
 * Holds one option selection menu entry as five settable strings with no logic. OptSelID shares
 * its name with OptionSelection.OptSelID, so callers can compare the two strings to pair a menu
 * entry with a selection; nothing here enforces that link.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class OptionSelectionMenu
    {
        private string _bUnitID;
        private string _optMenuName;
        private string _optSelID;
        private string _optSelMenuFullID;
        private string _optSelName;

        public string BUnitID
        {
            get { return _bUnitID; }
            set { _bUnitID = value; }
        }

        public string OptMenuName
        {
            get { return _optMenuName; }
            set { _optMenuName = value; }
        }

        public string OptSelID
        {
            get { return _optSelID; }
            set { _optSelID = value; }
        }

        public string OptSelMenuFullID
        {
            get { return _optSelMenuFullID; }
            set { _optSelMenuFullID = value; }
        }

        public string OptSelName
        {
            get { return _optSelName; }
            set { _optSelName = value; }
        }
    }
}
