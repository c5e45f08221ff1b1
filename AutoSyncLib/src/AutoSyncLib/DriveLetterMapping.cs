/*
 * Serializable record that pairs a drive letter with a machine name, both stored as strings and
 * starting empty.
 */
using Melvofen.IO;

namespace AutoSyncLib
{
	/// <summary>
	/// Summary description for DriveLetterMapping.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DriveLetterMapping
	{
		[System.Runtime.Serialization.DataMember]
		public string DriveLetter = "";

		[System.Runtime.Serialization.DataMember]
		public string MachineName = "";

	}
}
