using System.Collections.Generic;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    /// <summary>
    /// Holds one data-access component for custom collection codes, with no cached lookup.
    /// </summary>
    public class CustomCollectCodesBC
    {
        private CustomCollectCodesDAC _dac;

        public CustomCollectCodesBC()
        {
            ResetDAC();
        }


        private void ResetDAC()
        {
            _dac = new CustomCollectCodesDAC();
        }

        /// <summary>
        /// Create a new CustomCollectCode
        /// </summary>
        /// <param name="cat"></param>
        public void Create(CustomCollectCodes cat)
        {
            _dac.Create(cat);
        }

        /// <summary>
        /// Read a CustomCollectCode
        /// </summary>
        /// <param name="customCollectCodesID"></param>
        /// <returns></returns>
        public CustomCollectCodes Read(int customCollectCodesID)
        {
            // Matches on CustomCodeID.
            return _dac.Read(ccc => ccc.CustomCodeID == customCollectCodesID);
        }

        /// <summary>
        /// Return all CustomCollectCodes
        /// </summary>
        /// <returns></returns>
        public IEnumerable<CustomCollectCodes> ReadAll()
        {
            // Returns the data-access result as it is, with no caching or sorting.
            var items = _dac.ReadAll();
            return items;
        }

        /// <summary>
        /// Update a CustomCollectCode
        /// </summary>
        /// <param name="cat"></param>
        public void Update(CustomCollectCodes cat)
        {
            _dac.Update(cat);
        }

        /// <summary>
        /// Delete a CustomCollectCode
        /// </summary>
        /// <param name="cat"></param>
        public void Delete(CustomCollectCodes cat)
        {
            // Only marks the code for deletion; nothing is written until SaveChanges.
            _dac.Delete(cat);
        }

        /// <summary>
        /// Save the newly created, updated or deleted CustomCollectCodes to the data store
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
