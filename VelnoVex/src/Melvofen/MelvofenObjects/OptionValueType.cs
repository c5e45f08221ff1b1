/*
 * Holds one option value type as settable properties with no logic. It repeats the pricing pair
 * from OptionValueClass and adds several yes/no style settings held as strings.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class OptionValueType
    {
        private string _description;
        private string _isModelSpecific;
        private string _name;
        /// <summary>
        /// The owning class is stored as text rather than as an OptionValueClass reference, so
        /// nothing here follows it to that class's own PricingMarkup or PricingRoundUp.
        /// </summary>
        private string _optValClass;
        private string _optValTypeFullID;
        private double _pricingMarkup;
        private int _pricingRoundUp;
        /// <summary>
        /// The three Use* flags are strings, and this class applies no precedence among them.
        /// </summary>
        private string _useModelPrices;
        private string _useOptSelPrices;
        private string _usePriceLevels;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string IsModelSpecific
        {
            get { return _isModelSpecific; }
            set { _isModelSpecific = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string OptValClass
        {
            get { return _optValClass; }
            set { _optValClass = value; }
        }

        public string OptValTypeFullID
        {
            get { return _optValTypeFullID; }
            set { _optValTypeFullID = value; }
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

        public string UseModelPrices
        {
            get { return _useModelPrices; }
            set { _useModelPrices = value; }
        }

        public string UseOptSelPrices
        {
            get { return _useOptSelPrices; }
            set { _useOptSelPrices = value; }
        }

        public string UsePriceLevels
        {
            get { return _usePriceLevels; }
            set { _usePriceLevels = value; }
        }
    }
}
