using LANROTROBlackpointGeneral.Tools;
using SelraLin.EntityFramework;
using System.Collections.Generic;
using System.Linq;

namespace SyneTo.BOM
{
    /// <summary>
    /// One collected element, with its properties keyed by name and optional parent and level
    /// links.
    /// </summary>
    [System.Serializable()]
    public class CollectedItem
    {
        /// <summary>
        /// The item definition file this collected run is based around 
        /// </summary>
        public CollectedItemDefinitions ItemDefinition { get; set; }

        /// <summary>
        /// Holds <see cref="CollectedProperty"/> information, along with the key (in thic case the Program definition name)  
        /// <seealso cref="CollectedProperty"/>
        /// </summary>
        public Dictionary<string, CollectedProperty> Properties = new Dictionary<string, CollectedProperty>();

        /// <summary>
        /// If this is nested within another collected item, it is stored here. Null otherwise
        /// </summary>
        public CollectedItem ParentCollectedItem { get; set; }

        /// <summary>
        /// The Revit <see cref="CollectedLevel"/> info 
        /// </summary>
        public CollectedLevel Level { get; set; }

        /// <summary>
        /// Optimization - if we already know we can ignore this item, set this value to true 
        /// </summary>
        public bool IsIgnored { get; set; }

        public bool IsValid { get; set; }


        /// <summary>
        /// Initializes a <see cref="CollectedItem"/> while requiring the <see cref="CollectedItemDefinitions"/> parameter, containing the content to pull from the family
        /// <para>Note that the content may still contain duplicates - the processing / sorting function does the de-duplication</para>
        /// </summary>
        /// <param name="itemDefinition"></param>
        public CollectedItem(CollectedItemDefinitions itemDefinition)
        {
            ItemDefinition = itemDefinition;
        }

        /// <summary>
        /// Returns the value of the passed parameter based on the Key. In this context, it is expecting the 'Program Name' to be passed. 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetPropertyValueFromDisplayName(string key)
        {
            // A missing dictionary or key gives an empty string rather than null or an exception.
            // A stored null value is returned as is.
            if (this.Properties == null)
                return string.Empty;

            CollectedProperty value;
            if (!this.Properties.TryGetValue(key, out value))
            {
                return string.Empty;
            }
            return value.Value;
        }

        public string GetPropertyValueFromProgramName(string programKey)
        {
            if (this.Properties == null)
                return string.Empty;

            // Scans every property and takes the first match in dictionary order. With no match,
            // FirstOrDefault gives a default pair whose Value is null, which the next check turns
            // into an empty string.
            var collectedProperty = this.Properties
                .Where(z => z.Value.PropertyDefinition.ProgramProperty == programKey)
                .FirstOrDefault().Value;

            if (collectedProperty == null)
                return string.Empty;

            return collectedProperty.Value;
        }
    }

    /// <summary>
    /// Level data attached to collected items, with a list of drawing names.
    /// </summary>
    public class CollectedLevel
    {
        public int LevelId { get; set; }

        public string LevelName { get; set; }

        public double Elevation { get; set; }

        public double LevelHeight { get; set; }

        public string LevelDescription { get; set; }

        public List<string> Drawings = new List<string>();
    }
}
