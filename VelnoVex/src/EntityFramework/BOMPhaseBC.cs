using System.Collections.Generic;
using System.Linq;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    /// <summary>
    /// Holds a data-access component and an ID lookup of phases that is filled only by ReadAll.
    /// </summary>
    public class BOMPhaseBC
    {
        private BOMPhaseDAC _dac;
        /// <summary>
        /// Null until ReadAll runs; it is rebuilt in full on each ReadAll call.
        /// </summary>
        public Dictionary<int, BOMPhase> BOMPhaseDictionary { get; set; }

        public BOMPhaseBC()
        {
            ResetDAC();
        }


        private void ResetDAC()
        {
            _dac = new BOMPhaseDAC();
        }

        /// <summary>
        /// Create a new BOMPhase
        /// </summary>
        /// <param name="bomPhase"></param>
        public void Create(BOMPhase bomPhase)
        {
            _dac.Create(bomPhase);
        }

        /// <summary>
        /// Read a BOMPhase
        /// </summary>
        /// <param name="bomPhaseID"></param>
        /// <returns></returns>
        public BOMPhase Read(int bomPhaseID)
        {
            return _dac.Read(bp => bp.BOMPhaseID == bomPhaseID);
        }

        /// <summary>
        /// Return all BOMPhases
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BOMPhase> ReadAll()
        {
            var items = _dac.ReadAll();
            BOMPhaseDictionary = new Dictionary<int, BOMPhase>();
            // Add throws if two phases share an ID, so the lookup needs unique BOMPhaseID values.
            foreach (var item in items.ToList())
            {
                BOMPhaseDictionary.Add(item.BOMPhaseID, item);
            }
            // Returns the data-access result, not the cached lookup.
            return items;
        }

        /// <summary>
        /// Update a BOMPhase
        /// </summary>
        /// <param name="bomPhase"></param>
        public void Update(BOMPhase bomPhase)
        {
            _dac.Update(bomPhase);
        }

        /// <summary>
        /// Delete a BOMPhase
        /// </summary>
        /// <param name="bomPhase"></param>
        public void Delete(BOMPhase bomPhase)
        {
            _dac.Delete(bomPhase);
        }

        /// <summary>
        /// Save the newly created, updated or deleted BOMPhase to the data store
        /// </summary>
        /// <returns></returns>
        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
