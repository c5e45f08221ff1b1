/*
 * Holds an option expression and keeps a parsed token list and a format flag in step with it. Each
 * assignment to Value, including the one in the constructor, splits the string into
 * BlackpointOptionStringElement items and then re-checks its formatting through OptionStringTools.
 * ReformatValue returns a normalized copy and leaves the stored value alone, matching token casing
 * against the MasterOptions table in MasterData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelnoVex.Tools;

namespace VelnoVex.Options
{
    public class BlackpointOptionString
    {
        public string Value
        {
            get
            {
                return _value;
            }
            // _value is assigned before the two calls because both read it, and Elements is
            // rebuilt before IsValidFormat is recomputed.
            set
            {
                _value = value;
                ConvertStringToElements();
                ValidateOptionStringFormatting();
            }
        }


        const string _placeHolderString = "option string";

        string _value = "";

        public bool IsValidFormat { get; set; }

        public List<BlackpointOptionStringElement> Elements { get; set; }

        public BlackpointOptionString(string optionString)
        {
            Value = optionString;
        }

        public override string ToString()
        {
            return _value;
        }

        private void ConvertStringToElements()
        {
            Elements = new List<BlackpointOptionStringElement>();

            // Null, empty or the placeholder text in any casing leaves Elements as an empty list,
            // never null.
            if (string.IsNullOrEmpty(Value)
                || string.Compare(Value, _placeHolderString, true) == 0)
                return;

            ArrayList ar = OptionStringTools.BreakStringToArray(Value);

            foreach (string elementString in ar)
            {
                BlackpointOptionStringElement element = new BlackpointOptionStringElement(elementString);

                Elements.Add(element);
            }
        }

        private void ValidateOptionStringFormatting()
        {
            IsValidFormat = OptionStringTools.IsValidOptionString(_value);
        }

        /// <summary>
        /// Passes the stored value through ReplaceOptionCode and then through the case adjustment,
        /// and leaves _value and Elements unchanged.
        /// </summary>
        public string ReformatValue()
        {
            string cleanString = _value;
            cleanString = OptionStringTools.ReplaceOptionCode(_value, "", "", true);
            cleanString = AdjustCodeCaseSensitivity(cleanString);
            return cleanString;
        }

        /// <summary>
        /// Rewrites each token's casing. Parentheses are left alone, and the words and, or and not
        /// become upper case, so "Not" becomes "NOT". Any other token takes the OptionName spelling
        /// of the first MasterOptions row equal to it ignoring case, and tokens with no match keep
        /// their text.
        /// </summary>
        private string AdjustCodeCaseSensitivity(string orignalOptString)
        {
            string adjustedOptString = orignalOptString;
            ArrayList osArray = OptionStringTools.BreakStringToArray(orignalOptString);
            DataTable masterOptionsDt = MasterData.MasterOptionsDataSet.Tables["MasterOptions"];
            EnumerableRowCollection<DataRow> drs = masterOptionsDt.AsEnumerable();

            DataRow matchingData;


            for (int i = 0; i < osArray.Count; i++)
            {
                // An exception while handling one token leaves that token as it was and moves on
                // to the next.
                try
                {
                    if (osArray[i].ToString() == "(" || osArray[i].ToString() == ")")
                        continue;

                    if (string.Compare(osArray[i].ToString(), "and", true) == 0
                        || string.Compare(osArray[i].ToString(), "or", true) == 0
                        || string.Compare(osArray[i].ToString(), "not", true) == 0)
                    {
                        osArray[i] = osArray[i].ToString().ToUpper();
                        continue;
                    }


                    matchingData = drs.FirstOrDefault(dr => dr["OptionName"].ToString()
                        .Equals(osArray[i].ToString(), StringComparison.OrdinalIgnoreCase));

                    if (matchingData != null)
                    {
                        osArray[i] = matchingData["OptionName"].ToString();
                    }
                }
                catch
                {

                }


            }

            string val = OptionStringTools.BuildStringFromArray(osArray);

            return val;
        }


    }
}
