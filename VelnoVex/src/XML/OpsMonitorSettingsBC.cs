/*
 * Wraps an OpsMonitorSettingsDAC over one XML file with the root element "OpsMonitorSettings",
 * passing create, read, update, delete and save calls through to it. Read adds a lookup by setting
 * key.
 */
using System.Collections.Generic;
using System.Linq;
using SelraLin.XML;
using LANROTROBlackpointGeneral;
using RenlaDex.XMLDAC;

namespace VelnoVex.XML
{
    public class OpsMonitorSettingsBC
    {
        // ReSharper disable once InconsistentNaming
        private static string _rootElement = "OpsMonitorSettings";

        private OpsMonitorSettingsDAC _dac;

        public OpsMonitorSettingsBC(string xmlFullFilePath)
        {
            ResetDAC(xmlFullFilePath);
        }

        private void ResetDAC(string xmlFullFilePath)
        {
            this._dac = new OpsMonitorSettingsDAC(xmlFullFilePath, _rootElement);
        }

        public void Create(OpsMonitorSettings opsMonitorSetting)
        {
            this._dac.Create(opsMonitorSetting);
        }

        /// <summary>
        /// Defaults newData to true, while Read below passes false.
        /// </summary>
        public Result<List<OpsMonitorSettings>> ReadAll(bool newData = true)
        {
            return this._dac.ReadAll(newData);
        }

        public void Update(List<OpsMonitorSettings> list)
        {
            this._dac.UpdateIEnumerableInMemory(list);
        }

        public Result<OpsMonitorSettings> Read(string settingKey)
        {
            Result<OpsMonitorSettings> result = new Result<OpsMonitorSettings> { Success = true };
            Result<List<OpsMonitorSettings>> allRecordsResult = this._dac.ReadAll(false);

            if (allRecordsResult)
            {
                // Matches on Setting.Key with a case-sensitive ==, and the first entry with that
                // key wins.
                result.Data = allRecordsResult.Data.FirstOrDefault(entry => entry.Setting.Key == settingKey );
                if (result.Data == null)
                {
                    // Unlike ConstructBlacklistBC.Read, a missing key sets Success to false and
                    // leaves Data null instead of supplying an empty object.
                    result.Success = false; // not found
                }

            }
            else
            {
                result.Success = false;
                result.Message = allRecordsResult.Message;
            }
            return result;
        }

        public void Update(OpsMonitorSettings monitorSetting)
        {
            this._dac.Update(monitorSetting);
        }

        public void Delete(OpsMonitorSettings monitorSetting)
        {
            this._dac.Delete(monitorSetting);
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
