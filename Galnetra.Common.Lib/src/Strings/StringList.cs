using System;
using System.Collections.Generic;

namespace Galnetra.Common.Lib.Strings
{
    /// <summary>
    /// A list of lines that can be saved, loaded, encrypted and rewritten in place.
    /// </summary>
    public class StringList : List<string>
    {
        /// <summary>
        /// Saves to file the StringList as a file. The Delimeter is the newline character
        /// </summary>
        public void SaveToFile(string filename)
        {
            // WriteAllLines ends every item with a newline, so the file has a trailing line break.
            System.IO.File.WriteAllLines(filename, this.ToArray());
        }

        /// <summary>
        /// Loads the StringList from a file. This method clears out the existing StringLists
        /// </summary>
        public void LoadFromFile(string filename)
        {
            this.Clear();
            // Each line of the file becomes one item; a trailing newline does not add an empty
            // item.
            this.AddRange(System.IO.File.ReadAllLines(filename));
        }

        /// <summary>
        /// Encrypts all the text in the StringList
        /// </summary>
        public void Encrypt()
        {
            // The results go into a separate list first, because the list cannot change while it
            // is being enumerated.
            StringList tempList = new StringList();
            foreach (string currentString in this)
            {
                tempList.Add(Galnetra.Common.Lib.Encryption.StringEncryption.Encrypt(currentString));
            }
            this.Clear();
            this.AddRange(tempList);
        }

        /// <summary>
        /// Decrypts all the text in the StringList
        /// </summary>
        public void Decrypt()
        {
            StringList tempList = new StringList();
            foreach (string currentString in this)
            {
                tempList.Add(Galnetra.Common.Lib.Encryption.StringEncryption.Decrypt(currentString));
            }
            this.Clear();
            this.AddRange(tempList);
        }

        /// <summary>
        /// Returns true if the string list contains any item that has the substring value.
        /// </summary>
        public bool ContainsValue(String value)
        {
            foreach (string currentItem in this)
            {
                // Any null item throws here, and an empty value matches every item.
                if (currentItem.Contains(value))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Calls the String.Replace function for every string in the string list and 
        /// replaces the contents of this StringList with the results.
        /// </summary>
        public void Replace(string oldValue, string newValue)
        {
            StringList tempList = new StringList();

            foreach (string currentString in this)
            {
                // String.Replace throws on a null or empty oldValue, and that happens before any
                // item has changed.
                tempList.Add(currentString.Replace(oldValue, newValue));
            }

            this.Clear();
            this.AddRange(tempList);

        }

        /// <summary>
        /// Calls the String.Replace function for every string in the string list and 
        /// replaces the contents of this StringList with the results.
        /// </summary>
        public void Replace(char oldChar, char newChar)
        {
            StringList tempList = new StringList();

            foreach (string currentString in this)
            {
                tempList.Add(currentString.Replace(oldChar, newChar));
            }

            this.Clear();
            this.AddRange(tempList);
        }

        /// <summary>
        /// Returns the string joined together using the specified delimeter. 
        /// </summary>
        public string Join(string delimeter)
        {
            return string.Join(delimeter, this.ToArray());
        }

    }
}
