/*
 * Loads item definitions from the data layer and joins them in memory with source programs,
 * property definitions, property classifications, property types and custom collect codes. The
 * result is kept in a dictionary keyed by mapped program name. ReadAll does the join once per
 * instance unless told to reload. The display-name property fills a static ID-to-name cache,
 * shared by all instances, from that dictionary, and ReadAll clears the cache so it is rebuilt
 * after the next load. Create, Read, Update, Delete and SaveChanges pass straight through to the
 * data layer.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System.Linq;
using LANROTROBlackpointGeneral;
using System.ServiceModel.Syndication;

namespace VelnoVex.EntityFramework
{
    public class CollectedItemDefinitionsBC
    {
        private CollectedItemDefinitionsDAC _dac;

        /// <summary>
        /// Static, so one instance's build serves every instance until some ReadAll clears it.
        /// </summary>
        static Dictionary<int, string> _cachedCollectedItemDefinitionDictionarySimplified;
        /// <summary>
        /// Holds only the definitions ReadAll keeps: not ignored, and with a source program present
        /// in the non-ignored program dictionary.
        /// </summary>
        public Dictionary<string, CollectedItemDefinitions> CollectedItemDefinitionDictionary { get; set; }
        public Dictionary<int, string> CollectedItemDefinitionDictionaryDisplayNames
        {
            get
            {
                // ReadAll returns early when this instance's dictionary is already filled, so the
                // cache is built from whatever this instance loaded.
                if (_cachedCollectedItemDefinitionDictionarySimplified == null)
                {
                    ReadAll();
                    _cachedCollectedItemDefinitionDictionarySimplified = new Dictionary<int, string>();
                    foreach (CollectedItemDefinitions item in CollectedItemDefinitionDictionary.Values)
                    {
                        _cachedCollectedItemDefinitionDictionarySimplified.Add(item.ItemDefinitionId, item.Name);
                    }
                }
                return _cachedCollectedItemDefinitionDictionarySimplified;
            }
        }
        /// <summary>
        /// Builds a new ID-to-mapped-name dictionary on each get and does not call ReadAll, so it
        /// throws if the dictionary has not been loaded.
        /// </summary>
        public Dictionary<int, string> CollectedItemDefinitionDictionaryMappedName
        {
            get
            {

                    Dictionary<int, string> mappedNames = new Dictionary<int, string>();
                    foreach (CollectedItemDefinitions item in CollectedItemDefinitionDictionary.Values)
                    {
                        mappedNames.Add(item.ItemDefinitionId, item.MappedProgramName);
                    }
               
                return mappedNames;
            }
        }
        public CollectedItemDefinitionsBC()
        {
            ResetDAC();
        }
        private void ResetDAC()
        {
            _dac = new CollectedItemDefinitionsDAC();
        }

        public void Create(CollectedItemDefinitions itemDefinition)
        {
            _dac.Create(itemDefinition);
        }
        public CollectedItemDefinitions Read(int itemDefinitionId)
        {
            return _dac.Read(id => id.ItemDefinitionId == itemDefinitionId);
        }
        public IEnumerable<CollectedItemDefinitions> ReadAll(bool newData = false)
        {
            // With a filled dictionary and newData false, this returns null rather than the
            // definitions, so callers get a sequence only when a load actually happens.
            if (CollectedItemDefinitionDictionary != null && CollectedItemDefinitionDictionary.Count > 0 && !newData)//don't need to re-collect it
                return null;

            // Cleared before the reload so that the display-name getter rebuilds from the new
            // data.
            _cachedCollectedItemDefinitionDictionarySimplified = null;
            CollectedSourceProgramsBC fileNameLookup = new CollectedSourceProgramsBC();
            // Fills CollectedProgramDictionary, which the source program check in the loop reads.
            fileNameLookup.ReadAll();

            IEnumerable<CollectedItemDefinitions> itemDefinitions = _dac.ReadAll();
            CollectedItemDefinitionDictionary = new Dictionary<string, CollectedItemDefinitions>();

            CollectedPropertyDefinitionsBC propBC = new CollectedPropertyDefinitionsBC();
            List<CollectedPropertyDefinitions> props = propBC.ReadAll().ToList();

            CollectedPropertyDefinitionClassificationBC propertyDefinitionClassificationsBC = new CollectedPropertyDefinitionClassificationBC();
            List<CollectedPropertyDefinitionClassification> propertyDefinitionClassifications = propertyDefinitionClassificationsBC.ReadAll().ToList();

            CollectedPropertyTypeDefinitionsBC propertyTypeDefinitionsBC = new CollectedPropertyTypeDefinitionsBC();
            // Needed to fill CollectedPropertyTypeDictionary for the type lookups inside the loop.
            propertyTypeDefinitionsBC.ReadAll();

            CustomCollectCodesBC customCollectCodesBC = new CustomCollectCodesBC();
            List<CustomCollectCodes> customCollectCodes = customCollectCodesBC.ReadAll().ToList();
            
            foreach (CollectedItemDefinitions item in itemDefinitions.ToList())
            {
                if (item.Ignore)//ignore flag.
                    continue;

                if (!fileNameLookup.CollectedProgramDictionary.ContainsKey(item.SourceProgramId))//if it's ignored, we do not add the item
                    continue;

                // Outside the try blocks, so two kept items with the same mapped name throw out of
                // ReadAll and leave the dictionary partly filled.
                CollectedItemDefinitionDictionary.Add(item.MappedProgramName, item);
                
                // The whole property list is scanned for each item, so the work grows with items
                // times property definitions.
                foreach (CollectedPropertyDefinitions propertyDefinition in props)
                {
                    if(item.PropertyDictionary == null)
                        item.PropertyDictionary = new Dictionary<string, CollectedPropertyDefinitions>();

                    if (propertyDefinition.Ignore)
                        continue;

                    if (propertyDefinition.PropertyItemDefinitionId == item.ItemDefinitionId)
                    {
                        try
                        {
                            try
                            {
                                // A second property with the same ProgramProperty on one item
                                // makes Add throw; the empty catch drops it, the first one stays,
                                // and the classification step still runs.
                                item.PropertyDictionary.Add(propertyDefinition.ProgramProperty, propertyDefinition);
                            }
                            catch
                            {
                            }
                            // There is no break, so if several classifications share the ID, the
                            // last one in the list is assigned.
                            foreach (CollectedPropertyDefinitionClassification pdClass in propertyDefinitionClassifications)
                            {
                                if (propertyDefinition.PropertyDefinitionClassificationId == pdClass.PropertyDefinitionClassificationId)
                                    propertyDefinition.CollectedPropertyDefinitionClassification = pdClass;
                            }
                        }
                        catch(Exception)
                        {
                        
                        }
                    }
                    // Runs for every non-ignored property definition on each item, not only the
                    // matched ones; TryGetValue sets propType to null when the type ID is missing,
                    // and the property's type is then cleared.
                    CollectedPropertyTypeDefinitions propType;
                    bool success = propertyTypeDefinitionsBC.CollectedPropertyTypeDictionary.TryGetValue(propertyDefinition.PropertyTypeDefinitionId, out propType);
                    propertyDefinition.CollectedPropertyTypeDefinitions = propType;

                }
                int objectClassID = item.ItemDefinitionId;
                List<CustomCollectCodes> cc = customCollectCodes.Where(c => c.ObjectClassID == objectClassID).ToList();
                // For example, an item with ItemDefinitionId 7 gets every custom code whose
                // ObjectClassID is 7, or an empty list if none match.
                item.CustomCodes = customCollectCodes.Where(c => c.ObjectClassID == objectClassID).ToList();
            }
            return itemDefinitions;
        }

        /// <summary>
        /// Returns the definition's Name for a known mapped name and otherwise the mapped name
        /// unchanged, so an unknown "abc" comes back as "abc". It loads only when the dictionary is
        /// null, so an empty but loaded dictionary is not refreshed here.
        /// </summary>
        public string GetDefinitionNameFromMappedName(string mappedName)
        {
            string ret = mappedName;
            if (CollectedItemDefinitionDictionary == null)
            {
                ReadAll();
            }
            CollectedItemDefinitions def;
            bool success = CollectedItemDefinitionDictionary.TryGetValue(mappedName, out def);
            if (success)
            {
                ret = def.Name;
            }
            return ret;
        }
        public void Update(CollectedItemDefinitions itemDefinition)
        {
            _dac.Update(itemDefinition);
        }

        public void Delete(CollectedItemDefinitions itemDefinition)
        {
            _dac.Delete(itemDefinition);
        }
        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
