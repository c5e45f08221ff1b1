/*
 * Forwards OpsStatus create, read, update, delete and save calls to an OpsStatusDAC that the
 * constructor creates for this instance. A record is located by its OPS_NAME string.
 */
using RenlaDex.EntityFrameworkDAC.Core;
using SelraLin.Core;
using System.Collections.Generic;

namespace VelnoVex.Core
{
    public class OpsStatusBC
    {
        #region Variables and Properties

        /// <summary>
        /// One DAC per instance, set by ResetDAC from the constructor.
        /// </summary>
        private OpsStatusDAC _dac;

        #endregion

        #region Constructors

        public OpsStatusBC()
        {
            ResetDAC();
        }

        #endregion

        #region CRUD Methods
        private void ResetDAC()
        {
            _dac = new OpsStatusDAC();
        }

        public void Create(OpsStatus opsStatus)
        {
            _dac.Create(opsStatus);
        }

        public OpsStatus Read(string opsName)
        {
            return _dac.Read(opStat => opStat.OPS_NAME == opsName);
        }

        public IEnumerable<OpsStatus> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(OpsStatus opsStatus)
        {
            _dac.Update(opsStatus);
        }

        public void Delete(OpsStatus opsStatus)
        {
            _dac.Delete(opsStatus);
        }

        /// <summary>
        /// Only this method reaches the DAC's SaveChanges; Create, Update and Delete never call it
        /// themselves.
        /// </summary>
        public void SaveChanges()
        {
            _dac.SaveChanges();
        }
        #endregion
    }
}
