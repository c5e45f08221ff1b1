/*
 * Gives callers create, read, update, delete and save operations on GlobalSettings records by
 * passing each call to a GlobalSettingsDAC built when the instance is constructed. Unlike the
 * numeric lookups elsewhere, a setting is found by its SearchKey string.
 */
using RenlaDex.EntityFrameworkDAC;
using RenlaDex.EntityFrameworkDAC.Core;
using SelraLin.Core;
using System.Collections.Generic;

namespace VelnoVex.Core
{
    public class GlobalSettingsBC
    {
        #region Variables and Properties

        /// <summary>
        /// Replaced only by ResetDAC, which the constructor calls once, so every call on this
        /// instance goes to the same DAC.
        /// </summary>
        private GlobalSettingsDAC _dac;

        #endregion

        #region Constructors

        public GlobalSettingsBC()
        {
            ResetDAC();
        } 

        #endregion
        #region CRUD Methods
        private void ResetDAC()
        {
            _dac = new GlobalSettingsDAC();
        }

        public void Create(GlobalSettings globalSetting)
        {
            _dac.Create(globalSetting);
        }

        public GlobalSettings Read(string globalSettingKey)
        {
            return _dac.Read(globalSetting => globalSetting.SearchKey == globalSettingKey);
        }

        public IEnumerable<GlobalSettings> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(GlobalSettings globalSetting)
        {
            _dac.Update(globalSetting);
        }

        public void Delete(GlobalSettings globalSetting)
        {
            _dac.Delete(globalSetting);
        }

        /// <summary>
        /// None of the CRUD methods here save on their own; this is the one path to the DAC's
        /// SaveChanges.
        /// </summary>
        public void SaveChanges()
        {
            _dac.SaveChanges();
        }


        #endregion
    }
}
