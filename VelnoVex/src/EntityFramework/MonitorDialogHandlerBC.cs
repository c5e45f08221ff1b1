/*
 * Passes monitor dialog handler work straight through to a MonitorDialogHandlerDAC created in the
 * constructor; Read matches a single handler on MonitorDialogHandlerID.
 */
using System.Collections.Generic;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class MonitorDialogHandlerBC
    {
        private MonitorDialogHandlerDAC _dac;

        public MonitorDialogHandlerBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new MonitorDialogHandlerDAC();
        }

        public void Create(MonitorDialogHandler dlgHandler)
        {
            _dac.Create(dlgHandler);
        }

        public MonitorDialogHandler Read(int monitorDialogHandlerID)
        {
            return _dac.Read(handler => handler.MonitorDialogHandlerID == monitorDialogHandlerID);
        }

        public IEnumerable<MonitorDialogHandler> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(MonitorDialogHandler dlgHandler)
        {
            _dac.Update(dlgHandler);
        }

        public void Delete(MonitorDialogHandler dlgHandler)
        {
            _dac.Delete(dlgHandler);
        }

        /// <summary>
        /// Create, Update and Delete in this class only forward to the DAC. Callers follow them
        /// with this method and get back the DAC's Result, which can be tested as a bool, as the
        /// assignments code does with its own saves.
        /// </summary>
        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
