/*
 * Saves, restores and resets a TreeList's layout as an XML file in the user's app-data folder.
 * Only XmlException is caught, logged and reported as false. Other exceptions reach the caller.
 */
using System.IO;
using System.Xml;
using DevExpress.XtraTreeList;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.ErrorControls;
using VelnoVex.ErrorControls;

namespace CynoVia.Tools.UIExtensions
{
	public static class TreeListExtensions
	{
		public static bool LoadLayout(this TreeList treeList, string fileName)
		{
			var layoutFullName = Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, fileName);

			// A missing file returns false and leaves the current layout as it is.
			if (File.Exists(layoutFullName))
			{
				// The tree is initialized before the saved layout is applied to it.
				treeList.ForceInitialize();
				try
				{
					treeList.RestoreLayoutFromXml(layoutFullName);
					return true;
				}
				catch (XmlException ex)
				{
					SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "TREELISTTOOLS", "LoadLayout", "Error restoring layout to tree.", ex);
				}
			}
			return false;
		}

		public static bool SaveLayout(this TreeList treeList, string fileName)
		{
			var gridLayoutDir = Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER;

			// The folder is created on first save, so the write does not fail on a missing
			// directory.
			if (!Directory.Exists(gridLayoutDir))
			{
				Directory.CreateDirectory(gridLayoutDir);
			}

			var path = Path.Combine(gridLayoutDir, fileName);

			try
			{
				treeList.SaveLayoutToXml(path);
				return true;
			}
			catch (XmlException ex)
			{
				SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "TREELISTTOOLS", "SaveLayout", "Error saving tree's layout.", ex);
			}

			return false;
		}

		public static bool ResetLayout(this TreeList treeList, string layoutFileName)
		{
			// Columns are rebuilt from the data source and then saved, so the next LoadLayout
			// restores this default layout.
			treeList.Columns.Clear();
			treeList.PopulateColumns();

			return SaveLayout(treeList, layoutFileName);
		}
	}
}
