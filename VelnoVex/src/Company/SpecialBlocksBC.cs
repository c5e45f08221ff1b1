/*
 * Exposes create, read, update, delete and save for SpecialBlocks through the one SpecialBlocksDAC
 * that the constructor builds. Read selects by the integer ID column. SaveChanges is a separate
 * call and passes false.
 */
using System.Collections.Generic;
using SelraLin.Company;
using RenlaDex.EntityFrameworkDAC.Company;

namespace VelnoVex.Company
{
    public class SpecialBlocksBC
    {
        /// <summary>
        /// Created by ResetDAC at construction and shared by all calls on this object.
        /// </summary>
        SpecialBlocksDAC _dac;

        public SpecialBlocksBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new SpecialBlocksDAC();
        }

        public void Create(SpecialBlocks specialBlock)
        {
            _dac.Create(specialBlock);
        }

        public SpecialBlocks Read(int specialBlockID)
        {
            // Selects by the ID column, so the argument must be that record's ID.
            return _dac.Read(sb => sb.ID == specialBlockID);
        }

        public IEnumerable<SpecialBlocks> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(SpecialBlocks specialBlock)
        {
            _dac.Update(specialBlock);
        }

        public void Delete(SpecialBlocks specialBlock)
        {
            _dac.Delete(specialBlock);
        }

        public void SaveChanges()
        {
            // Passes false to the DAC, just as the other classes here do.
            _dac.SaveChanges(false);
        }
    }
}
