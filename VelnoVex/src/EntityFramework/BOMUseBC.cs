using System.Collections.Generic;
using System.Linq;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    /// <summary>
    /// Holds a data-access component and an ID lookup of uses that is filled only by ReadAll.
    /// </summary>
    public class BOMUseBC
    {
        private BOMUseDAC _dac;
        /// <summary>
        /// Null until ReadAll runs; it is rebuilt in full on each ReadAll call.
        /// </summary>
        public Dictionary<int, BOMUse> BOMUseDictionary { get; set; }

        public BOMUseBC()
        {
            ResetDAC();
        }


        private void ResetDAC()
        {
            _dac = new BOMUseDAC();
        }

        /// <summary>
        /// Create a new BOMUse
        /// </summary>
        /// <param name="bomUse"></param>
        public void Create(BOMUse bomUse)
        {
            _dac.Create(bomUse);
        }

        /// <summary>
        /// Read a BOMUse
        /// </summary>
        /// <param name="bomUseUseID"></param>
        /// <returns></returns>
        public BOMUse Read(int bomUseUseID)
        {
            return _dac.Read(bu => bu.BOMUseID == bomUseUseID);
        }

        /// <summary>
        /// Return all BOMUses
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BOMUse> ReadAll()
        {
            var items = _dac.ReadAll();
            BOMUseDictionary = new Dictionary<int, BOMUse>();
            // Add throws if two uses share an ID, so the lookup needs unique BOMUseID values.
            foreach (var item in items.ToList())
            {
                BOMUseDictionary.Add(item.BOMUseID, item);
            }
            // Returns the data-access result, not the cached lookup.
            return items;
        }

        /// <summary>
        /// Update a BOMUse
        /// </summary>
        /// <param name="bomUse"></param>
        public void Update(BOMUse bomUse)
        {
            _dac.Update(bomUse);
        }

        /// <summary>
        /// Delete a BOMUse
        /// </summary>
        /// <param name="bomUse"></param>
        public void Delete(BOMUse bomUse)
        {
            _dac.Delete(bomUse);
        }

        /// <summary>
        /// Save the newly created, updated or deleted BOMUse to the data store
        /// </summary>
        /// <returns></returns>
        public Result SaveChanges()
        {
            // Writes every create, update and delete made through this instance since the last
            // save.
            return _dac.SaveChanges();
        }
    }
}
