using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceProcess;
using System.Management;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;
using Galnetra.Common.Lib.Settings.Enterprises;
namespace Galnetra.Common.Lib.IO
{
    public class ServiceUtils
    {
        public static string ExtractAddressFromTcpUrl(string url)
        {
            return url.Substring(0, url.IndexOf(":"));
        }

        public static string ExtractPortFromTcpUrl(string url)
        {
            try
            {
                int start = url.IndexOf(":") + 1;
                int len = url.IndexOf("/", start) - start;
                return url.Substring(start, len);
            }
            catch (Exception ex)
            {
                throw new Exception("There was a problem extracting the port number from the address: " + url + "\n" + ex.Message);
            }
        }

        public static string ExtractPortFromUrl(string url)
        {
            try
            {
                if (url.Contains("https"))
                {
                    url = url.Remove(0, 8); //chop off https:// 
                }
                else
                {
                    url = url.Remove(0, 7); //chop off http:// 
                }

                int start = url.IndexOf(":") + 1;
                int len = url.IndexOf("/", start) - start;
                return url.Substring(start, len);

            }
            catch (Exception ex)
            {
                throw new Exception("There was a problem extracting the port number from the address: " + url + "\n" + ex.Message);
            }
        }

        public static string ExtractServerNameFromUrlWithPort(string url)
        {
            try
            {
                if (url.Contains("https"))
                {
                    url = url.Remove(0, 8); //chop off https:// 
                }
                else
                {
                    url = url.Remove(0, 7); //chop off http:// 
                }

                return url.Substring(0, url.IndexOf(":"));
            }
            catch (Exception ex)
            {
                throw new Exception("There was a problem extracting the server name from the address: " + url + "\n" + ex.Message);
            }
        }

        /// <summary>
        /// Format a tcp service URL based on the address, port and name.
        /// </summary>
        /// <param name="address">Service address (without port)</param>
        /// <param name="port">Service port</param>
        /// <param name="name">Service name</param>
        /// <returns>Service URL</returns>
        public static string BuildTcpServiceUrl(string address, string port, string name)
        {
            if (address.EndsWith("/")) address = address.Remove(address.Length - 1);
            return address + ":" + port + "/" + name;
        }

        /// <summary>
        /// Gets a bool as a string suitable for 1/0 ini string attribute.
        /// </summary>
        /// <param name="boolValue"></param>
        /// <returns></returns>
        public static string GetIniBooleanString(bool boolValue)
        {
            return boolValue ? "1" : "0";
        }

        /// <summary>
        /// Gets a path and appends a character (unless) it already ends with it
        /// </summary>
        /// <param name="path">The path to validate and append to</param>
        /// <param name="character">The character to ensure is at the end</param>
        /// <returns></returns>
        public static string IncludeTrailingCharacter(string path, char character)
        {
            if (path.LastIndexOf(character) != path.Length - 1)
            {
                path += character.ToString();
            }

            return path;
        }

        /// <summary>
        /// Encrypt the given string
        /// </summary>
        /// <param name="stringToEncrypt"></param>
        /// <returns></returns>
        public static string Encrypt(string stringToEncrypt)
        {
            if (stringToEncrypt == "") return "";
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            DES.Key = System.Text.ASCIIEncoding.ASCII.GetBytes("CHANGEME");
            DES.IV = System.Text.ASCIIEncoding.ASCII.GetBytes("CHANGEME");
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, DES.CreateEncryptor(), CryptoStreamMode.Write);
            byte[] toEncrypt = System.Text.UTF8Encoding.UTF8.GetBytes(stringToEncrypt);
            cStream.Write(toEncrypt, 0, toEncrypt.Length);
            cStream.FlushFinalBlock();
            mStream.Position = 0;
            byte[] encryptedData = new byte[mStream.Length];
            mStream.Read(encryptedData, 0, encryptedData.Length);
            mStream.Close();
            cStream.Close();
            return Convert.ToBase64String(encryptedData);
        }
        /// <summary>
        /// Decrypts the given string
        /// </summary>
        /// <param name="stringToDecrypt"></param>
        /// <returns></returns>
        public static string Decrypt(string stringToDecrypt)
        {
            if (stringToDecrypt == "") return "";
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            DES.Key = System.Text.ASCIIEncoding.ASCII.GetBytes("CHANGEME");
            DES.IV = System.Text.ASCIIEncoding.ASCII.GetBytes("CHANGEME");
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, DES.CreateDecryptor(), CryptoStreamMode.Write);
            byte[] toDecrypt = Convert.FromBase64String(stringToDecrypt);
            cStream.Write(toDecrypt, 0, toDecrypt.Length);
            cStream.FlushFinalBlock();
            mStream.Position = 0;

            byte[] decryptedData = new byte[mStream.Length];
            mStream.Read(decryptedData, 0, decryptedData.Length);
            mStream.Close();
            cStream.Close();

            return System.Text.UTF8Encoding.UTF8.GetString(decryptedData);
        }
    }
    /// <summary>
    /// A helper class for working with both text and binary data.
    /// </summary>
    public class FileUtils
    {
        public static string[] UTF8Reader(string fileName)
        {
            if (File.Exists(fileName))
            {
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs, Encoding.UTF8);
                string lines = sr.ReadToEnd();
                string[] splitter = new string[] { "\r\n" };
                string[] tokens = lines.Split(splitter, StringSplitOptions.None);
                sr.Close();
                fs.Close();
                return tokens;
            }
            else
            {
                return null;
            }
        }

        public static void UTF8Writer(string[] dataToWrite, string fileName)
        {
            string lines = "";
            for (int i = 0; i < dataToWrite.Length; i++)
            {
                if (i == dataToWrite.Length - 1)
                {
                    lines += dataToWrite[i];
                }
                else
                {
                    lines += dataToWrite[i] + "\r\n";
                }
            }
            FileStream fs;

            if (File.Exists(fileName))
            {
                fs = new FileStream(fileName, FileMode.Truncate);
            }
            else
            {
                fs = new FileStream(fileName, FileMode.Create);
            }

            byte[] userData = System.Text.UTF8Encoding.UTF8.GetBytes(lines);
            fs.Write(userData, 0, userData.Length);
            fs.Close();
        }

        /// <summary>
        /// Ensures that a path ends with the given character
        /// </summary>
        /// <param name="path">The path to validate and update if needed.</param>
        /// <param name="character">The character to ensure is at the end of the path</param>
        /// <returns>The path now ending with the character</returns>
        public static string IncludeTrailingCharacter(string path, char character)
        {
            if (path.LastIndexOf(character) != path.Length - 1)
            {
                path += character.ToString();
            }

            return path;
        }

        /// <summary>
        /// Reads in an XML file of any kind of serialized class and turns it to a list of that type
        /// </summary>
        /// <typeparam name="T">Type of the object to make a list of</typeparam>
        /// <param name="fileName">The filename to read</param>
        /// <returns>A list of T generic</returns>
        public static List<T> ReadXML<T>(string fileName)
        {
                        
            List<T> obj = new List<T>();
            if (File.Exists(fileName))
            {  
                XmlSerializer ser = new XmlSerializer(typeof(List<T>));
                XmlTextReader xtr = new XmlTextReader(new FileStream(fileName, FileMode.Open, FileAccess.Read)); 
                xtr.XmlResolver = null;
                obj = ser.Deserialize(xtr) as List<T>;
                xtr.Close();
                
            }
            return obj;
        }

        /// <summary>
        /// Writes an object to XML based on the type of that object.  Type of T MUST support serialization for this to work properly.
        /// </summary>
        /// <typeparam name="T">Type of the object to be serialized</typeparam>
        /// <param name="list">List to be serialized</param>
        /// <param name="fileName">The serialized filename</param>
        public static void WriteXML<T>(List<T> list, string fileName)
        {
            XmlTextWriter iniWriter = new XmlTextWriter(fileName, new UTF8Encoding(false));
            iniWriter.Formatting = Formatting.Indented;
            XmlSerializer serializer = new XmlSerializer(typeof(List<T>));
            serializer.Serialize(iniWriter, list);
            iniWriter.Close();
        }

        /// <summary>
        /// Reads a binary representation of a database file and returns the database object with populated information.
        /// </summary>
        /// <typeparam name="T">Type of the object to read</typeparam>
        /// <param name="fileName">Name of the binary encoded file to read</param>
        /// <returns>A database object with populated information.</returns>
        public static List<T> ReadBinary<T>(string fileName)
        {
            List<T> list = new List<T>();
            if (File.Exists(fileName))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                list = bf.Deserialize(fs) as List<T>;
                fs.Close();
            }
            return list;
        }

        /// <summary>
        /// Writes a generic List to a file in binary format
        /// </summary>
        /// <typeparam name="T">T of the type of the list of data to be written</typeparam>
        /// <param name="list">The list of data to write</param>
        /// <param name="fileName">The file to write to</param>
        public static void WriteBinary<T>(List<T> list, string fileName)
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            FileStream fs;
            if (!File.Exists(fileName))
            {
                fs = new FileStream(fileName, FileMode.CreateNew, FileAccess.Write);
            }
            else
            {
                fs = new FileStream(fileName, FileMode.Truncate, FileAccess.Write);
            }
            bf.Serialize(fs, list);
            fs.Close();
        }

        /// <summary>
        /// Search a files text for given text and replace it with new text
        /// </summary>
        /// <param name="filePath">Path to file</param>
        /// <param name="searchText">Text to replace</param>
        /// <param name="replaceText">Text we will use to replace</param>
        public static void ReplaceInFile(string filePath, string searchText, string replaceText)
        {
            StreamReader reader = new StreamReader(filePath);
            string content = reader.ReadToEnd();
            reader.Close();

            content = content.Replace(searchText, replaceText);

            StreamWriter writer = new StreamWriter(filePath);
            writer.Write(content);
            writer.Close();
        }
    }
}
