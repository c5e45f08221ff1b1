/*
 * Forwards create, read, update, delete and save calls for OpsPortMapping rows to a DAC built over
 * the given context. This class keeps no reference of its own to that context.
 */
using System.Collections.Generic;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class OpsPortMappingBC
    {
        private OpsPortMappingDAC _dac;

        public OpsPortMappingBC(ricEntities ric)
        {
            ResetDAC(ric);
        }

        private void ResetDAC(ricEntities ric)
        {
            _dac = new OpsPortMappingDAC(ric);
        }

        public void Create(OpsPortMapping port)
        {
            _dac.Create(port);
        }

        /// <summary>
        /// The argument type chooses the field. Read(5) with a plain int binds to the OpsID
        /// overload below, so a ProcessID lookup needs an int? argument such as Read((int?)5).
        /// </summary>
        public OpsPortMapping Read(int? processID)
        {
            return _dac.Read(p => p.ProcessID == processID);
        }

        public OpsPortMapping Read(int opsID)
        {
            return _dac.Read(p => p.OpsID == opsID);
        }

        public IEnumerable<OpsPortMapping> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(OpsPortMapping port)
        {
            _dac.Update(port);
        }

        public void Delete(OpsPortMapping port)
        {
            _dac.Delete(port);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
