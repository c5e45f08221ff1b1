/*
 * Holds one option value class as five settable properties with no logic. PricingMarkup is a
 * double and PricingRoundUp an int, but this class applies no markup or rounding. Both default to
 * zero, so an unset record holds 0 for each.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class OptionValueClass
    {
        private string _description;
        private string _name;
        private string _optValClassFullID;
        private double _pricingMarkup;
        private int _pricingRoundUp;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string OptValClassFullID
        {
            get { return _optValClassFullID; }
            set { _optValClassFullID = value; }
        }

        public double PricingMarkup
        {
            get { return _pricingMarkup; }
            set { _pricingMarkup = value; }
        }

        public int PricingRoundUp
        {
            get { return _pricingRoundUp; }
            set { _pricingRoundUp = value; }
        }
    }
}
