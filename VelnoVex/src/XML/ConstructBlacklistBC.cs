/*
 * Wraps a BOMCollectConstructsBlacklistDAC over one XML file with the root element
 * "MasterBOMDataSet" and passes create, read, update and delete calls straight through to it. It
 * adds a lookup of a single construct by file name. Save asks the DAC to write its current data
 * over the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelraLin.XML;
using LANROTROBlackpointGeneral;
using RenlaDex.XMLDAC;

namespace VelnoVex.XML
{
    public class ConstructBlacklistBC
    {
        // ReSharper disable once InconsistentNaming
        private static string _rootElement = "MasterBOMDataSet";

        private BOMCollectConstructsBlacklistDAC _dac;

        public ConstructBlacklistBC(string xmlFullFilePath)
        {
            ResetDAC(xmlFullFilePath);
        }

        private void ResetDAC(string xmlFullFilePath)
        {
            this._dac = new BOMCollectConstructsBlacklistDAC(xmlFullFilePath, _rootElement);
        }

        public void Create(BOMCollectConstruct bomCollectConstruct)
        {
            this._dac.Create(bomCollectConstruct);
        }

        public Result<List<BOMCollectConstruct>> ReadAll(bool newData = false)
        {
            return this._dac.ReadAll(newData);
        }

        public void Update(List<BOMCollectConstruct> list)
        {
            this._dac.UpdateIEnumerableInMemory(list);
        }

        public Result<BOMCollectConstruct> Read(string constructName)
        {
            Result<BOMCollectConstruct> result = new Result<BOMCollectConstruct> { Success = true };
            constructName = Path.GetFileNameWithoutExtension(constructName);
            Result<List<BOMCollectConstruct>> allRecordsResult = this._dac.ReadAll(false);

            // The Result is tested directly as a condition to tell whether the read worked.
            if (allRecordsResult)
            {
                // Both sides drop folder and extension, so "parts/Frame.dwg" matches a stored
                // "Frame.ctb", because each becomes "Frame". The == comparison is case-sensitive,
                // and the first match wins.
                result.Data = allRecordsResult.Data.FirstOrDefault(construct => Path.GetFileNameWithoutExtension(construct.Construct) == constructName);
            }
            else
            {
                result.Message = allRecordsResult.Message;
            }
            if (result.Data == null)
            {
                // Data is never null on return, and Success stays true even when the read failed
                // or nothing matched; only Message tells a read failure apart.
                result.Data = new BOMCollectConstruct(false, "", "", "", MirrorMode.None); // Empty object to work with UI.
            }
            return result;
        }

        public void Update(BOMCollectConstruct bomCollectConstruct)
        {
            this._dac.Update(bomCollectConstruct);
        }

        public void Delete(BOMCollectConstruct bomCollectConstruct)
        {
            this._dac.Delete(bomCollectConstruct);
        }

        /// <summary>
        /// Save all the current data over the original file.
        /// </summary>
        public void Save()
        {
            this._dac.SaveChanges();
        }
    }
}
