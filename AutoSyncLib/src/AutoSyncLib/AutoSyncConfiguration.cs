/*
 * Serializable settings object holding two lists, the sync locations and the drive-letter
 * mappings, each marked as a data member and created empty so a new instance can be filled without
 * null checks.
 */
using System.Collections.Generic;

namespace AutoSyncLib
{
	/// <summary>
	/// Summary description for AutoSyncConfiguration.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class AutoSyncConfiguration
	{
		[System.Runtime.Serialization.DataMember]
		public List<AutoSync> SyncLocations = new List<AutoSync>();

		[System.Runtime.Serialization.DataMember]
		public List<DriveLetterMapping> DriveLetterMappings = new List<DriveLetterMapping>();

		public AutoSyncConfiguration()
		{
		}
	}
}
