/*
 * Wraps a CategoryDAC with pass-through create, read, update, delete and save calls, and keeps a
 * dictionary of categories keyed by CategoryID that ReadAll rebuilds. GetCategory looks categories
 * up in that dictionary, not in the data layer, so ReadAll must run first on the same instance.
 */
using System.Linq.Expressions;
using System.Collections.Generic;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System.Linq;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
    public class CategoryBC
    {
        private CategoryDAC _dac;

        /// <summary>
        /// Null until ReadAll runs, and each ReadAll replaces it with a new dictionary.
        /// </summary>
        public Dictionary<int, SelraLin.EntityFramework.Category> CategoryDictionary { get; set; }

        public CategoryBC()
        {
            ResetDAC();
        }
        private void ResetDAC()
        {
            _dac = new CategoryDAC();
        }

        public void Create(SelraLin.EntityFramework.Category cat)
        {
            _dac.Create(cat);
        }
        /// <summary>
        /// Returns null for a null ID or an ID not in the dictionary; it throws if ReadAll has not
        /// yet filled the dictionary.
        /// </summary>
        public SelraLin.EntityFramework.Category GetCategory(int? categoryID)
        {
            SelraLin.EntityFramework.Category cat = null;
            if (!categoryID.HasValue)
            {
                return cat;
            }
            bool success = CategoryDictionary.TryGetValue(categoryID.Value, out cat);
            return cat;
        }
        public SelraLin.EntityFramework.Category Read(int catID)
        {
            return _dac.Read(cat => cat.CategoryID == catID);
        }
        public IEnumerable<SelraLin.EntityFramework.Category> ReadAll()
        {
            IEnumerable<SelraLin.EntityFramework.Category> cats = null;

            List<SelraLin.EntityFramework.Category> catList = new List<Category>();
            cats = (_dac.ReadAll());
            CategoryDictionary = new Dictionary<int, SelraLin.EntityFramework.Category>();

            // Add throws on a repeated CategoryID, so the IDs from the data layer must be unique.
            foreach (var item in cats.ToList())
            {
                CategoryDictionary.Add(item.CategoryID, item);
            }
            return cats;
        }
        public void Update(SelraLin.EntityFramework.Category cat)
        {
            _dac.Update(cat);
        }
        public void Delete(SelraLin.EntityFramework.Category cat)
        {
            _dac.Delete(cat);
        }
        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
