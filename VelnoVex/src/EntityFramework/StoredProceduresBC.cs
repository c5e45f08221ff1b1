/*
 * Static entry points that build a new StoredProceduresDAC on every call, so no state is kept
 * between calls. Two methods return version strings, and one passes a model ID to
 * DeleteErrorLogForModel and returns its int.
 */
using RenlaDex.EntityFrameworkDAC;
using SelraLin.EntityFramework;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
	public static class StoredProceduresBC
	{
		public static string GetDatabaseVersionScript()
		{
			var dac = new StoredProceduresDAC();
			return dac.GetCoreDatabaseVersion();
		}

		public static string GetDatabaseVersionApparent()
		{
			var dac = new StoredProceduresDAC();
			return dac.GetCoreDatabaseVersionApparent();
		}

		public static int DeleteErrorLogForModel(int modelID)
		{
			var dac = new StoredProceduresDAC();
			return dac.DeleteErrorLogForModel(modelID);
		}
	}
}
