/*
 * Models one token of an option expression as an arrow-shaped button, with end shapes chosen from
 * the token text and an ordering by the button's horizontal center. The string constructor sets
 * the end styles from the token, while the button constructor only stores the button and leaves
 * the styles at their defaults. ValidateOptionCode reads the token back from the button's text, so
 * a button must be attached before it or CompareTo is called.
 */
using CynoVia.Options.Forms;
using VelnoVex.Tools;
using DevExpress.XtraEditors.Repository;
using System;
using System.Drawing;
using System.Linq;

namespace CynoVia.Options
{
    public class OptionChunk : System.IComparable
    {
        private ArrowButton _arrowButton;
        public ArrowStyle LeftStyle { get; set; }
        public ArrowStyle RightStyle { get; set; }
        private string _optionCodePiece = "";

        /// <summary>
        /// Create a OptionChunk object from a simple piece of an Option string.
        /// </summary>
        /// <param name="optionStringPiece"></param>
        public OptionChunk(string optionStringPiece)
        {
            _optionCodePiece = optionStringPiece;
            SetEndStyles();
        }
        public ArrowButton ArrowButton 
        { 
            get 
            { 
                return _arrowButton; 
            } set 
            {
                _arrowButton = value; 
            } 
        }

        public int CompareTo(object obj)
        {
            if (!(obj is OptionChunk))
                throw new InvalidCastException("This object is not of type OptionChunk");

            OptionChunk item = (OptionChunk)obj;
            // Orders chunks by the horizontal midpoint of their buttons: one at X 10 with width 40
            // has midpoint 30 and sorts before one at X 25 with width 20, whose midpoint is 35.
            // Integer division drops the half pixel of an odd width.
            return (this._arrowButton.Location.X + (this._arrowButton.Width / 2)).CompareTo(item.ArrowButton.Location.X + (item.ArrowButton.Width / 2));
        }

        public OptionChunk(ArrowButton arrowButton)
        {
            _arrowButton = arrowButton;
        }

 
        private void SetEndStyles()
        {
            // Matching is exact and case-sensitive, so "and" falls to the default and gets two
            // notched ends like an option code.
            switch (_optionCodePiece)
            {
                case "AND":
                case "OR":
                    LeftStyle = ArrowStyle.Point;
                    RightStyle = ArrowStyle.Point;
                    break;
                case "NOT":
                case "(":
                    LeftStyle = ArrowStyle.Notch;
                    RightStyle = ArrowStyle.Point;
                    break;
                case ")":
                    LeftStyle = ArrowStyle.Point;
                    RightStyle = ArrowStyle.Notch;
                    break;
                default:
                    LeftStyle = ArrowStyle.Notch;
                    RightStyle = ArrowStyle.Notch;
                    break;
            }
        }

        /// <summary>
        /// Determines if this option string piece could possible be a valid option.
        /// </summary>
        /// <returns>bool</returns>
        public bool ValidateOptionCode(bool isMasterOption)
        {
            bool success = true;
            _optionCodePiece = _arrowButton.Text;
            // Empty text and the five operator tokens count as valid without a lookup; only other
            // text is checked against master or model options.
            if (!string.IsNullOrEmpty(_optionCodePiece) &&
                _optionCodePiece != "(" &&
                _optionCodePiece != ")" &&
                _optionCodePiece != "AND" &&
                _optionCodePiece != "OR" &&
                _optionCodePiece != "NOT")
            {
                if (isMasterOption)
                    success = OptionTools.MasterOptionExists(_optionCodePiece);
                else
                    success = OptionTools.ModelOptionExists(_optionCodePiece);

                // Failure is shown by setting both gradient colors to the same tint and repainting
                // at once.
                if (!success)
                {
                    _arrowButton.NormalStartColor = System.Drawing.Color.LightSalmon;
                    _arrowButton.NormalEndColor = System.Drawing.Color.LightSalmon;
                    _arrowButton.Refresh();
                }
            }
            return success;
        }
    }
}
