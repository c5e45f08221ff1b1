/*
 * Replaces runs of consecutive lines in a string array with other lines, using rules read from
 * XML. The constructor turns each child of every ReplaceItems element into a ReplaceStruct of key
 * lines and value lines split on CRLF. Replace applies the rules in list order, each to the array
 * left by earlier rules, replacing at most the first full match of each rule.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Galnetra.Common.Lib.Strings
{
    public class StringArrayReplace
    {
        private List<ReplaceStruct> replaceList;

        public StringArrayReplace(XmlDocument xml)
        {
            this.replaceList = new List<ReplaceStruct>();
            string keys;
            string[] keyStrings, values;
            string[] splitStrings = { "\r\n" }; //the characters for new row

            foreach (XmlElement currentXmlElement in xml.GetElementsByTagName("ReplaceItems"))
            {
                foreach (XmlNode currentXmlNode in currentXmlElement.ChildNodes)
                {
                    // The first child's text supplies the keys and the last child's the values; a
                    // node with a single child uses the same text for both.
                    keys = currentXmlNode.FirstChild.InnerText;
                    string valueText = currentXmlNode.LastChild.InnerText;
                    // StringSplitOptions.None keeps empty lines, so a blank line inside the keys
                    // must match a blank entry in the array.
                    keyStrings = keys.Split(splitStrings, StringSplitOptions.None);
                    values = valueText.Split(splitStrings, StringSplitOptions.None);
                    replaceList.Add(new ReplaceStruct(keyStrings, values));
                }
            }
        }

        /// <summary>
        /// Normalises one side of a comparison: upper-cases when case does not matter and trims
        /// when spaces do not, so " foo " and "FOO" compare equal with caseSensativeCompare false
        /// and trimSpacesOnCompare true.
        /// </summary>
        private string compareStr(bool caseSensativeCompare, bool trimSpacesOnCompare, string str)
        {
            string returnValue = str;
            if (!caseSensativeCompare) returnValue = returnValue.ToUpper();
            if (trimSpacesOnCompare) returnValue = returnValue.Trim();
            return returnValue;            

        }
        public string[] Replace(string[] stringArray, bool caseSensativeCompare, bool trimSpacesOnCompare, out bool modified)
        {
            List<string> returnArray = new List<string>(stringArray);
            modified = false;
            var caseCompare = caseSensativeCompare;
            var trimSpaces = trimSpacesOnCompare;
            bool foundMatch = false;
            int startPosition = 0;
            int endPosition = 0;
            foreach (ReplaceStruct currentReplaceItem in replaceList)
            {
                int startOfSearchIndex = 0;
                foundMatch = false;

                // Counts the lines equal to the rule's first key line; that count bounds how many
                // candidate start positions are tried.
                List<string> sameStringsList = returnArray.FindAll(delegate(string findString)
                {
                   return compareStr(caseCompare, trimSpaces, findString) == compareStr(caseCompare, trimSpaces, currentReplaceItem.KeyStrings[0]);
                });

                for (int numExecution=0; numExecution < sameStringsList.Count; numExecution++)
                {
                    startPosition = returnArray.FindIndex(startOfSearchIndex, delegate(string findString)
                    {
                        return compareStr(caseCompare, trimSpaces, findString) == compareStr(caseCompare, trimSpaces, currentReplaceItem.KeyStrings[0]);
                    });

                    // The next search resumes one past this candidate; when none is found,
                    // FindIndex gives -1 and the search restarts at 0.
                    startOfSearchIndex = startPosition + 1;
                    if (startPosition != -1)
                    {
                        int stringposInReplace = 0;
                        // Walks key lines and array lines in step, stopping at the first
                        // difference or at the end of the array, so a match cut off by the end is
                        // not a match.
                        for (int currentPos = startPosition; currentPos < startPosition + currentReplaceItem.KeyStrings.Length && currentPos < returnArray.Count; currentPos++)
                        {
                            if ( compareStr(caseCompare, trimSpaces, returnArray[currentPos]) != compareStr(caseCompare, trimSpaces, currentReplaceItem.KeyStrings[stringposInReplace]) )
                            {
                                break;
                            }
                            if (stringposInReplace == currentReplaceItem.KeyStrings.Length - 1)
                            {
                                endPosition = currentPos + 1;
                                modified = true;
                                foundMatch = true;
                            }
                            else
                            {
                                stringposInReplace++;
                            }
                        }
                        // Example: array a, b, c with keys b, c and value x gives start 1 and end
                        // 3; RemoveRange(1, 2) then insert yields a, x, and the break leaves later
                        // occurrences of this rule untouched.
                        if (foundMatch)
                        {
                            returnArray.RemoveRange(startPosition, endPosition - startPosition);
                            returnArray.InsertRange(startPosition, currentReplaceItem.ValueStrings);
                            break;
                        }
                    }
                }
            }
            return returnArray.ToArray();
        }



            
    }

    class ReplaceStruct
    {
        private string[] keyStrings, valueStrings;
        public ReplaceStruct(string[] keyStrings, string[] valueStrings)
        {
            this.keyStrings = keyStrings;
            this.valueStrings = valueStrings;
        }

        public string[] KeyStrings { get { return keyStrings; } set { keyStrings = value; } }
        public string[] ValueStrings { get { return valueStrings; } set { valueStrings = value; } }
    }


}
