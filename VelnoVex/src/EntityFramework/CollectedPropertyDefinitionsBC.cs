/*
 * Forwards create, read, update, delete and save calls to one CollectedPropertyDefinitionsDAC made
 * in the constructor, with no caching or filtering of its own. ReadAll also returns ignored
 * property definitions, and CollectedItemDefinitionsBC.ReadAll skips those itself when it joins
 * properties to items.
 */
using System.Linq.Expressions;
using System.Collections.Generic;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
    public class CollectedPropertyDefinitionsBC
    {
        private CollectedPropertyDefinitionsDAC _dac;

        public CollectedPropertyDefinitionsBC()
        {
            ResetDAC();
        }
        private void ResetDAC()
        {
            _dac = new CollectedPropertyDefinitionsDAC();
        }

        public void Create(CollectedPropertyDefinitions propertyDefinition)
        {
            _dac.Create(propertyDefinition);
        }
        public CollectedPropertyDefinitions Read(int propertyDefinitionId)
        {
            // Builds a predicate matching PropertyDefinitionId and hands it to the data layer.
            return _dac.Read(pd => pd.PropertyDefinitionId == propertyDefinitionId);
        }
        public IEnumerable<CollectedPropertyDefinitions> ReadAll()
        {
            return _dac.ReadAll();
        }
        public void Update(CollectedPropertyDefinitions propertyDefinition)
        {
            _dac.Update(propertyDefinition);
        }

        public void Delete(CollectedPropertyDefinitions propertyDefinition)
        {
            _dac.Delete(propertyDefinition);
        }
        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
