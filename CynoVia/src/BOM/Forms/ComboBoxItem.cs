/*
 * Pairs a display name with an integer value for list controls. ToString returns the name, so a
 * combo box shows it, and construction marks the item valid.
 */
namespace CynoVia.BOM.Forms {
    public class ComboBoxItem {
        private string _name;
        private int _value;

        public bool _isValid = false;
        public int Value {
            get { return _value; }
        }

        public string Name {
            get { return _name; }
        }

        public bool IsValid {
            get { return _isValid; }
            set { _isValid = value; }
        }

        public ComboBoxItem(string name, int value) {
            _name = name;
            _value = value;

            _isValid = true;
        }

        public override string ToString() {
            return _name;
        }
    }
}
