/*
 * Thin business layer over CollectedPropertyDefinitionClassificationDAC. Each method forwards to
 * the same data-access object, which the constructor creates once per instance, and Read builds an
 * ID-match predicate. No cache is kept, so every ReadAll goes back to the data layer.
 * CollectedItemDefinitionsBC.ReadAll uses it to attach classifications to property definitions.
 */
using System.Linq.Expressions;
using System.Collections.Generic;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
    public class CollectedPropertyDefinitionClassificationBC
    {
        private CollectedPropertyDefinitionClassificationDAC _dac;

        public CollectedPropertyDefinitionClassificationBC()
        {
            ResetDAC();
        }
        private void ResetDAC()
        {
            _dac = new CollectedPropertyDefinitionClassificationDAC();
        }

        public void Create(CollectedPropertyDefinitionClassification propertyDefinitionClassification)
        {
            _dac.Create(propertyDefinitionClassification);
        }
        public CollectedPropertyDefinitionClassification Read(int propertyDefinitionClassificationId)
        {
            // Matches on PropertyDefinitionClassificationId and leaves the no-match result to the
            // data layer.
            return _dac.Read(pdc => pdc.PropertyDefinitionClassificationId == propertyDefinitionClassificationId);
        }
        public IEnumerable<CollectedPropertyDefinitionClassification> ReadAll()
        {
            return _dac.ReadAll();
        }
        public void Update(CollectedPropertyDefinitionClassification propertyDefinitionClassification)
        {
            _dac.Update(propertyDefinitionClassification);
        }

        public void Delete(CollectedPropertyDefinitionClassification propertyDefinitionClassification)
        {
            _dac.Delete(propertyDefinitionClassification);
        }
        /// <summary>
        /// Returns the data layer's Result as it is, without checking it.
        /// </summary>
        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
