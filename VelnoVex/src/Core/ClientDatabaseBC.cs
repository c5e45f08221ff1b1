/*
 * Wraps a ClientDatabaseDAC so callers work with ClientDatabase records through create, read,
 * update and delete calls plus a separate save. Each instance builds its own DAC in the
 * constructor, and every public method forwards to that one object.
 */
using RenlaDex.EntityFrameworkDAC;
using RenlaDex.EntityFrameworkDAC.Core;
using SelraLin.Core;
using System.Collections.Generic;

namespace VelnoVex.Core
{
    public class ClientDatabaseBC
    {
        #region Variables and Properties

        /// <summary>
        /// Assigned only by ResetDAC, so each ClientDatabaseBC has its own DAC and none is shared
        /// between instances.
        /// </summary>
        private ClientDatabaseDAC _dac;

        #endregion

        #region Constructors

        public ClientDatabaseBC()
        {
            ResetDAC();
        } 

        #endregion

        #region CRUD Methods
        private void ResetDAC()
        {
            _dac = new ClientDatabaseDAC();
        }

        public void Create(ClientDatabase clientDB)
        {
            _dac.Create(clientDB);
        }

        public ClientDatabase Read(int clientDatabaseID)
        {
            return _dac.Read(cdb => cdb.DatabaseID == clientDatabaseID);
        }

        public IEnumerable<ClientDatabase> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(ClientDatabase clientDB)
        {
            _dac.Update(clientDB);
        }

        public void Delete(ClientDatabase clientDB)
        {
            _dac.Delete(clientDB);
        }

        /// <summary>
        /// Create, Update and Delete never call this themselves; it is the only method here that
        /// reaches the DAC's SaveChanges.
        /// </summary>
        public void SaveChanges()
        {
            _dac.SaveChanges();
        }
        #endregion
    }
}
