/*
 * Passes SpecialBlocks create, read, update, delete and save calls straight to a SpecialBlocksDAC
 * that each instance creates in its constructor, and SaveChanges hands back the DAC's Result.
 */
using System.Collections.Generic;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class SpecialBlocksBC
    {
        private SpecialBlocksDAC _dac;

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
            // Matches on the ID column only; no other filtering is applied.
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

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
