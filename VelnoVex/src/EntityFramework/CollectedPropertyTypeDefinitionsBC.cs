/*
 * Wraps CollectedPropertyTypeDefinitionsDAC with pass-through calls and keeps a dictionary of
 * property types keyed by ID, which ReadAll rebuilds on every call. CollectedItemDefinitionsBC
 * calls ReadAll and then looks up each property definition's type in that dictionary.
 */
using System.Linq.Expressions;
using System.Collections.Generic;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using LANROTROBlackpointGeneral;
using System.Linq;

namespace VelnoVex.EntityFramework
{
    public class CollectedPropertyTypeDefinitionsBC
    {
        private CollectedPropertyTypeDefinitionsDAC _dac;

        /// <summary>
        /// Null until ReadAll runs, so readers must call ReadAll first on the same instance.
        /// </summary>
        public Dictionary<int, CollectedPropertyTypeDefinitions> CollectedPropertyTypeDictionary { get; set; }

        public CollectedPropertyTypeDefinitionsBC()
        {
            ResetDAC();
        }
        private void ResetDAC()
        {
            _dac = new CollectedPropertyTypeDefinitionsDAC();
        }

        public void Create(CollectedPropertyTypeDefinitions propertyTypeDefinition)
        {
            _dac.Create(propertyTypeDefinition);
        }
        public CollectedPropertyTypeDefinitions Read(int collectedPropertyTypeDefinitionsId)
        {
            return _dac.Read(ptd => ptd.PropertyTypeDefinitionId == collectedPropertyTypeDefinitionsId);
        }
        public IEnumerable<CollectedPropertyTypeDefinitions> ReadAll()
        {
            IEnumerable<CollectedPropertyTypeDefinitions> definitions = _dac.ReadAll();

            CollectedPropertyTypeDictionary = new Dictionary<int, CollectedPropertyTypeDefinitions>();

            // ToList materializes the sequence once for the loop, and Add throws on a repeated
            // PropertyTypeDefinitionId.
            foreach (CollectedPropertyTypeDefinitions def in definitions.ToList())
            {
                CollectedPropertyTypeDictionary.Add(def.PropertyTypeDefinitionId, def);
            }
            // Returns the sequence from the data layer, not the dictionary.
            return definitions;
        }
        public void Update(CollectedPropertyTypeDefinitions propertyTypeDefinition)
        {
            _dac.Update(propertyTypeDefinition);
        }

        public void Delete(CollectedPropertyTypeDefinitions propertyTypeDefinition)
        {
            _dac.Delete(propertyTypeDefinition);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
