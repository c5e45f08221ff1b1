using System.Collections.Generic;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    /// <summary>
    /// Holds one data-access component for option strings; changes are written only by SaveChanges.
    /// </summary>
    public class BOMUseOptionStringsBC
    {
        private BOMUseOptionStringsDAC _dac;
        /// <summary>
        /// This lookup is never filled or read in this class and stays null.
        /// </summary>
        public Dictionary<int, BOMUse> BOMUseOptionStringsDictionary { get; set; }

        public BOMUseOptionStringsBC()
        {
            ResetDAC();
        }


        private void ResetDAC()
        {
            _dac = new BOMUseOptionStringsDAC();
        }

        /// <summary>
        /// Create a new BOMUseOptionStrings
        /// </summary>
        /// <param name="bomUseOptionStrings"></param>
        public void Create(BOMUseOptionStrings bomUseOptionStrings)
        {
            _dac.Create(bomUseOptionStrings);
        }

        /// <summary>
        /// Return all BOMUseOptionStringss
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BOMUseOptionStrings> ReadAll()
        {
            // No lookup is built here, unlike the other reference-record classes.
            var items = _dac.ReadAll();
            return items;
        }

        /// <summary>
        /// Update a BOMUseOptionStrings
        /// </summary>
        /// <param name="bomUseOptionStrings"></param>
        public void Update(BOMUseOptionStrings bomUseOptionStrings)
        {
            _dac.Update(bomUseOptionStrings);
        }

        /// <summary>
        /// Delete a BOMUseOptionStrings
        /// </summary>
        /// <param name="bomUseOptionStrings"></param>
        public void Delete(BOMUseOptionStrings bomUseOptionStrings)
        {
            _dac.Delete(bomUseOptionStrings);
        }

        /// <summary>
        /// Save the newly created, updated or deleted BOMUseOptionStrings to the data store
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
