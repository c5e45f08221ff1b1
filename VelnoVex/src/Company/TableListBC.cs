/*
 * Sends TableList create, read, update, delete and save requests to the one TableListDAC that the
 * constructor creates. Read matches the integer TableID. SaveChanges is a separate call and passes
 * false.
 */
using System.Collections.Generic;
using SelraLin.Company;
using RenlaDex.EntityFrameworkDAC.Company;

namespace VelnoVex.Company
{
    public class TableListBC
    {
        /// <summary>
        /// Set by ResetDAC from the constructor, so every call on an instance uses this DAC.
        /// </summary>
        TableListDAC _dac;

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
            // The lambda's tblList is each candidate record, matched on its TableID.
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

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
    }
}
