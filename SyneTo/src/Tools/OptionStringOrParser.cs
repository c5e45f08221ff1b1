/*
 * Holds the parts of an option expression, joins them with AND, and checks that no two recognised
 * selection parts share a category.
 */
using System;
using System.Collections;

namespace SyneTo.Tools
{
    public class OptionStringOrParser
    {
        /// <summary>
        /// Parts are turned into text with ToString, so any object type can be stored here.
        /// </summary>
        public ArrayList OptionPartArray = new ArrayList();

        public int ConversionFactor = 1;

        /// <summary>
        /// Clone this <see cref="OptionStringOrParser"/>
        /// </summary>
        /// <returns></returns>
        public OptionStringOrParser Clone()
        {
            // ArrayList.Clone is shallow: the new list is separate, but it holds the same part
            // objects.
            return new OptionStringOrParser
            {
                ConversionFactor = this.ConversionFactor,
                OptionPartArray = this.OptionPartArray.Clone() as ArrayList
            };
        }

        /// <summary>
        /// Puts " AND " between consecutive parts, so the parts X and Y give "X AND Y", and a
        /// single part is returned as it is.
        /// </summary>
        public string CreateOptionStringWithAnds()
        {
            string outVal = "";

            for (int i = 0; i < OptionPartArray.Count; i++)
            {
                if (i > 0)
                { outVal += " AND "; }

                outVal += OptionPartArray[i].ToString();
            }

            return outVal;
        }

        /// <summary>
        /// Request to ensure there are no duplicates  
        /// </summary>
        /// <returns></returns>
        public bool CheckOptionStringForDuplicates()
        {
            // Compares each pair of parts once. Parts that MaterialTools does not read as
            // selection codes are skipped, and the first two codes with equal categories return
            // false, so true means no category repeats.
            bool isValid = true;

            for (int i = 0; i < OptionPartArray.Count; i++)
            {
                string category, selection;
                if (MaterialTools.IsSelectionValueOptionCode(OptionPartArray[i].ToString(), out category, out selection))
                {
                    for (int j = (i + 1); j < OptionPartArray.Count; j++)
                    {
                        string category2, selection2;
                        if (MaterialTools.IsSelectionValueOptionCode(OptionPartArray[j].ToString(), out category2, out selection2))
                        {
                            if (category.Equals(category2))
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return isValid;
        }
    }
}
