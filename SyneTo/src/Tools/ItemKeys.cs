/*
 * Maps CAD object class names to a fixed set of entity keys and gives the parent entity names for
 * some of those keys. The static constructor fills the lookup table before any member is used, so
 * GetItemKeyFromAcadCode can rely on it. GetParentProgramNameFromProgramName works on the enum
 * member names as strings rather than on the enum values.
 */
using System.Collections.Generic;

namespace SyneTo.Tools
{
	public static class ItemKeys
	{

		static ItemKeys()
		{
			_cadObjNameToEntityKeyDictionary = new Dictionary<string, EntityKey>();
			CreateEntityNamingDictionary();
		}

		/// <summary>
		/// Each member has an explicit value from 0 to 19, and its name is also used as a program
		/// name string elsewhere in this class.
		/// </summary>
		public enum EntityKey
		{
			ACA_COMMON = 0, 
			ACA_ASSEMBLY = 1, 
			ACA_BLOCK = 2, 
			ACA_DOOR = 3, 
			ACA_MASSELEMENT = 4, 
			ACA_RAILING = 5, 
			ACA_ROOFSLAB = 6, 
			ACA_STAIR = 7, 
			ACA_WALL = 8, 
			ACA_WINDOW = 9, 
			ACA_MEMBER = 10, 
			ACA_SLAB = 11, 
			ACA_SPACE = 12,
			ACA_SLABEDGE = 13,
			ACA_ROOFEDGE = 14,
			ACA_WALLCOMPONENT = 15, //Part of wall
			ACAD_HATCH = 16, 
			ACAD_LINE = 17, 
			ACAD_POLYLINE = 18, 
			
			UNKNOWN = 19
		}


		/// <summary>
		/// Keyed by CAD class name with the default case-sensitive string comparison; it is only
		/// written during static construction.
		/// </summary>
		private static Dictionary<string, EntityKey> _cadObjNameToEntityKeyDictionary;
		
		/// <summary>
		/// Several class names may share a key, as both AcDbBlockReference and AecDbMvBlockRef give
		/// ACA_BLOCK; ACA_COMMON and UNKNOWN have no entry.
		/// </summary>
		private static void CreateEntityNamingDictionary()
		{
			_cadObjNameToEntityKeyDictionary = new Dictionary<string, EntityKey>();
			_cadObjNameToEntityKeyDictionary.Add("AecDbWindowAssembly", EntityKey.ACA_ASSEMBLY);
			_cadObjNameToEntityKeyDictionary.Add("AcDbBlockReference", EntityKey.ACA_BLOCK);
			_cadObjNameToEntityKeyDictionary.Add("AecDbMvBlockRef", EntityKey.ACA_BLOCK);
			_cadObjNameToEntityKeyDictionary.Add("AecDbDoor", EntityKey.ACA_DOOR);
			_cadObjNameToEntityKeyDictionary.Add("AecDbMassElem", EntityKey.ACA_MASSELEMENT);
			_cadObjNameToEntityKeyDictionary.Add("AecDbRailing", EntityKey.ACA_RAILING);
			_cadObjNameToEntityKeyDictionary.Add("AecDbRoofSlab", EntityKey.ACA_ROOFSLAB);
			_cadObjNameToEntityKeyDictionary.Add("AecDbStair", EntityKey.ACA_STAIR);
			_cadObjNameToEntityKeyDictionary.Add("AecDbWall", EntityKey.ACA_WALL);
			_cadObjNameToEntityKeyDictionary.Add("AecDbWindow", EntityKey.ACA_WINDOW);
			_cadObjNameToEntityKeyDictionary.Add("AecsDbMember", EntityKey.ACA_MEMBER);
			_cadObjNameToEntityKeyDictionary.Add("AecDbSlab", EntityKey.ACA_SLAB);
			_cadObjNameToEntityKeyDictionary.Add("AecDbSpace", EntityKey.ACA_SPACE);
			_cadObjNameToEntityKeyDictionary.Add("SlabEdge", EntityKey.ACA_SLABEDGE);
			_cadObjNameToEntityKeyDictionary.Add("RoofEdge", EntityKey.ACA_ROOFEDGE);
			_cadObjNameToEntityKeyDictionary.Add("WallComponent", EntityKey.ACA_WALLCOMPONENT);
			_cadObjNameToEntityKeyDictionary.Add("AcDbHatch", EntityKey.ACAD_HATCH);
			_cadObjNameToEntityKeyDictionary.Add("AcDbLine", EntityKey.ACAD_LINE);
			_cadObjNameToEntityKeyDictionary.Add("AcDbPolyline", EntityKey.ACAD_POLYLINE);		
		}

		/// <summary>
		/// Any name not in the table, including one differing only in letter case, gives UNKNOWN; a
		/// null code makes TryGetValue throw ArgumentNullException.
		/// </summary>
		public static EntityKey GetItemKeyFromAcadCode(string acadCode)
        {
            EntityKey entKey;

            if (!_cadObjNameToEntityKeyDictionary.TryGetValue(acadCode, out entKey)) { return EntityKey.UNKNOWN; }
            return entKey;
        }


		/// <summary>
		/// Returns a new list of parent names, empty for any program name not matched below; for
		/// example ACA_DOOR gives ACA_ASSEMBLY then ACA_WALL, in that order.
		/// </summary>
		public static List<string> GetParentProgramNameFromProgramName(string programName)
        {
			List<string> parentNames = new List<string>();
			
			if (programName == ItemKeys.EntityKey.ACA_ROOFEDGE.ToString())
            {
				parentNames.Add(ItemKeys.EntityKey.ACA_ROOFSLAB.ToString());
            }
            else if (programName == ItemKeys.EntityKey.ACA_SLABEDGE.ToString())
            {
				parentNames.Add(ItemKeys.EntityKey.ACA_SLAB.ToString());
            }
            else if (programName == ItemKeys.EntityKey.ACA_DOOR.ToString() || programName == ItemKeys.EntityKey.ACA_WINDOW.ToString())
            {
				parentNames.Add(ItemKeys.EntityKey.ACA_ASSEMBLY.ToString());
				parentNames.Add(ItemKeys.EntityKey.ACA_WALL.ToString());
            }
            else if (programName == ItemKeys.EntityKey.ACA_WALLCOMPONENT.ToString())
            {
				parentNames.Add(ItemKeys.EntityKey.ACA_WALL.ToString());
			}
			else if(programName == ItemKeys.EntityKey.ACA_ASSEMBLY.ToString())
			{
				// ACA_ASSEMBLY names itself as its first parent.
				parentNames.Add(ItemKeys.EntityKey.ACA_ASSEMBLY.ToString());
				parentNames.Add(ItemKeys.EntityKey.ACA_WALL.ToString());
			}
			return parentNames;
        }
	}
}
