/*
 * Keeps a list of T read from one XML file in memory and writes it back whole. ReadAll loads the
 * file through XmlSerializer into a static cache keyed by full path, which every instance for the
 * same T and file then shares. Create and UpdateIEnumerableInMemory change only that cached list,
 * and SaveChanges serializes it over the file. ReadAll or UpdateIEnumerableInMemory has to run
 * first, because until then the cached list is null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANROTROBlackpointGeneral;

namespace RenlaDex.XMLDAC
{
    /// <summary>
    /// Base for a list of T kept in one XML file. The cache is static and kept per file path, so
    /// every instance over the same file shares one list.
    /// </summary>
    public abstract class BaseXMLDAC<T> where T : class
    {
        /// <summary>
        /// A static field of a generic class exists once per T, so the cache is split by item type
        /// and then by path; the ignore-case comparer lets paths differing only in letter case
        /// share one list.
        /// </summary>
        private static readonly Dictionary<string, List<T>> _cache = new Dictionary<string, List<T>>(StringComparer.OrdinalIgnoreCase);

        private List<T> _data
        {
            // Path.GetFullPath runs on each access, so a relative and an absolute path to the same
            // file hit one cache entry; a relative path resolves against the current directory at
            // that moment.
            get { List<T> data; return _cache.TryGetValue(Path.GetFullPath(FullFilePath), out data) ? data : null; }
            set { _cache[Path.GetFullPath(FullFilePath)] = value; }
        }
        protected string FullFilePath;
        protected string RootElement;

        public bool IsLoaded()
        {
            return _data != null;
        }

        public BaseXMLDAC(string fullFilePath)
        {
            FullFilePath = fullFilePath;
            RootElement = string.Empty;
        }

        public BaseXMLDAC(string fullFilePath, string rootElement)
        {
            FullFilePath = fullFilePath;
            RootElement = rootElement;
        }

        public void Create(T entity)
        {
            // Adds to the shared cached list only; nothing reaches the file until SaveChanges.
            _data.Add(entity);
        }

        public Result<List<T>> ReadAll(bool newData = false)
        {
            var result = new Result<List<T>>();

            // newData forces a reread from disk, replacing the cached list for every instance
            // sharing this file.
            if (newData || _data == null)
            {
                if (!File.Exists(FullFilePath))
                {
                    result.Message = string.Format("File ({0}) does not exist.", FullFilePath);
                    // A missing file caches an empty list, so later calls skip the disk until
                    // newData is set; here Data is the cached list itself, not a copy.
                    result.Data = _data = new List<T>();
                    return result;
                }

                using (var fileStream = new FileStream(FullFilePath, FileMode.Open, FileAccess.Read))
                {
                    using (var xmlReader = XmlReader.Create(fileStream))
                    {
                        var serializer = GetXmlSerializer();

                        try
                        {
                            _data = (List<T>)serializer.Deserialize(xmlReader);
                            // ToList hands the caller a copy, so adding to or removing from it
                            // leaves the cache untouched; the items are the same objects.
                            result.Data = _data.ToList();
                            result.Success = true;
                        }
                        catch (Exception ex)
                        {
                            result.Message = string.Format("Failure to load XML {0}\n{1}\n{2}", FullFilePath, ex.Message, ex.InnerException);
                            // A file that fails to deserialize is replaced in the cache by an
                            // empty list, and the message carries the path and the exception text.
                            result.Data = _data = new List<T>();
                        }
                    }
                }
            }
            else
            {
                result.Data = _data.ToList();
                result.Success = true;
            }

            return result;
        }

        public void UpdateIEnumerableInMemory(List<T> list)
        {
            // Replaces the shared list for every instance on this path; the file changes only at
            // SaveChanges.
            _data = list;
        }

        public void Update(T entity)
        {

        }

        private XmlSerializer GetXmlSerializer()
        {
            XmlSerializer xs;

            // Without a root name XmlSerializer uses its default root for List<T>, such as
            // ArrayOfFoo for List<Foo>; the root name must match the file's outer element.
            if (string.IsNullOrEmpty(RootElement))
            {
                xs = new XmlSerializer(typeof(List<T>));
            }
            else
            {
                xs = new XmlSerializer(typeof(List<T>), new XmlRootAttribute(RootElement));
            }

            return xs;
        }

        public void SaveChanges()
        {
            if (!File.Exists(FullFilePath))
            {
                File.Create(FullFilePath).Close();
            }

            var serializer = GetXmlSerializer();

            // StreamWriter opened on a path replaces the file's contents, so afterwards the file
            // holds exactly the cached list.
            using (TextWriter textWriter = new StreamWriter(FullFilePath))
            {
                serializer.Serialize(textWriter, _data);
            }
        }

        public void Delete(T entity)
        {

        }
    }
}
