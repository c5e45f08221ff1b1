/*
 * Passes TableList create, read, update, delete and save calls directly to a TableListDAC that
 * each instance creates in its constructor.
 */
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System.Collections.Generic;

namespace VelnoVex.EntityFramework
{
    public class TableListBC
    {
        private TableListDAC _dac;

        public TableListBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new TableListDAC();
        }

        public void Create(TableList tblList)
        {
            _dac.Create(tblList);
        }

        public TableList Read(int tblListID)
        {
            // The ID parameter is matched against the TableID column.
            return _dac.Read(tblList => tblList.TableID == tblListID);
        }

        public IEnumerable<TableList> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(TableList tblList)
        {
            _dac.Update(tblList);
        }

        public void Delete(TableList tblList)
        {
            _dac.Delete(tblList);
        }

        /// <summary>
        /// Returns the DAC's Result for the save without inspecting it.
        /// </summary>
        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
