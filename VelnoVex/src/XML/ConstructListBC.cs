/*
 * Manages a list of BOMCollectConstruct entries stored in an XML file, through a
 * BOMCollectConstructsDAC opened on the path given to the constructor with a fixed root element
 * name. Entries can be added, replaced one by one or as a whole list, removed, and looked up by
 * construct name. Save passes pending work to the DAC's SaveChanges.
 */
using RenlaDex.XMLDAC;
using SelraLin.XML;
using System.Collections.Generic;
using System.IO;

namespace VelnoVex.XML
{
    public class ConstructListBC
    {
        #region Variables and Properties
        private BOMCollectConstructsDAC _dac;
        /// <summary>
        /// Root element name given to the DAC for every file this class opens; it is static, so all
        /// instances use the same value.
        /// </summary>
        private static string _rootElement = "MasterBOMDataSet";

        #endregion

        #region Constructors

        public ConstructListBC(string xmlFullFilePath)
        {
            ResetDAC(xmlFullFilePath);
        }

        #endregion


        #region CRUD Methods
        private void ResetDAC(string xmlFullFilePath)
        {
            _dac = new BOMCollectConstructsDAC(xmlFullFilePath, _rootElement);
        }

        public void Create(BOMCollectConstruct bomCollectConstruct)
        {
            _dac.Create(bomCollectConstruct);
        }

        /// <summary>
        /// The newData flag is passed straight to the DAC, and only the Data part of its result is
        /// returned.
        /// </summary>
        public IEnumerable<BOMCollectConstruct> ReadAll(bool newData = false)
        {
            return _dac.ReadAll(newData).Data;
        }

        public void Update(IEnumerable<BOMCollectConstruct> list)
        {
            // Copies the sequence into a new List first, so a lazily built enumerable is
            // enumerated once here and the DAC receives a list of its own.
            _dac.UpdateIEnumerableInMemory(new List<BOMCollectConstruct>(list));
        }
        public BOMCollectConstruct Read(string constructName)
        {
            // Both sides are reduced to the file name without folder or last extension, so
            // "parts/Arm.step" matches a stored "Arm.xml"; the == comparison is case-sensitive.
            constructName = Path.GetFileNameWithoutExtension(constructName);
            foreach (BOMCollectConstruct bomCollectConstruct in _dac.ReadAll().Data)
            {
                if (Path.GetFileNameWithoutExtension(bomCollectConstruct.Construct) == constructName)
                {
                    return bomCollectConstruct;
                }
            }
            // When nothing matches, a new entry is returned instead of null, so callers cannot
            // test for null to detect a miss.
            return new BOMCollectConstruct(false,"","","", MirrorMode.None);
        }

        public void Update(BOMCollectConstruct bomCollectConstruct)
        {
            _dac.Update(bomCollectConstruct);
        }

        public void Delete(BOMCollectConstruct bomCollectConstruct)
        {
            _dac.Delete(bomCollectConstruct);
        }

        public void Save()
        {
            _dac.SaveChanges();
        }
        #endregion
    }
}
