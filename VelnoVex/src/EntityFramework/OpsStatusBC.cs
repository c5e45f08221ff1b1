/*
 * Handles status records through one OpsStatusDAC, looked up by machine name in OPS_NAME together
 * with a process ID, or listed for a machine. A shortcut fills in the current host's name for the
 * single-record lookup.
 */
using System;
using System.Collections.Generic;
using RenlaDex.EntityFrameworkDAC;
using SelraLin.EntityFramework;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
	public class OpsStatusBC
	{
		private OpsStatusDAC _dac;

		public OpsStatusBC()
		{
			ResetDAC();
		}

		private void ResetDAC()
		{
			_dac = new OpsStatusDAC();
		}

		public void Create(OpsStatus opsStatus)
		{
			_dac.Create(opsStatus);
		}

		/// <summary>
		/// Passes Environment.MachineName as the name to match, so a record is found only if it was
		/// stored under this host's name with the given process ID.
		/// </summary>
		public OpsStatus ReadOpsStatusOnCurrentMachine(int processID)
		{
			return Read(Environment.MachineName, processID);
		}

		public OpsStatus Read(string machineName, int processID)
		{
			return _dac.Read(opStat => opStat.OPS_NAME == machineName && opStat.ProcessId == processID);
		}

		public IEnumerable<OpsStatus> ReadByMachineName(string machineName)
		{
			// Returns every status row for the machine name, unlike Read, which also requires the
			// process ID to match.
			return _dac.ReadAll(opStat => opStat.OPS_NAME == machineName);
		}

		public IEnumerable<OpsStatus> ReadAll()
		{
			return _dac.ReadAll();
		}

		public void Update(OpsStatus opsStatus)
		{
			_dac.Update(opsStatus);
		}

		public void Delete(OpsStatus opsStatus)
		{
			_dac.Delete(opsStatus);
		}

		public Result SaveChanges()
		{
			return _dac.SaveChanges();
		}
	}
}
