/*
 * Handles machine records through one MachineDAC created in the constructor, with lookups by
 * MachineID or by Name. A find-or-insert helper is built on the name lookup plus Create and
 * SaveChanges.
 */
using System.Collections.Generic;
using RenlaDex.EntityFrameworkDAC;
using SelraLin.EntityFramework;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
	public class MachineBC
	{
		private MachineDAC _dac;

		public MachineBC()
		{
			ResetDAC();
		}

		private void ResetDAC()
		{
			_dac = new MachineDAC();
		}

		#region CRUD
		public void Create(Machine machine)
		{
			_dac.Create(machine);
		}

		/// <summary>
		/// Looks the machine up by name and inserts a new Machine carrying only that Name only when
		/// Read returns null. It saves at once, so a later call with the same name finds the stored
		/// row instead of inserting again.
		/// </summary>
		public Machine CreateOrAttach(string machineName)
		{
			Machine machine = Read(machineName);
			if (machine == null)
			{
				machine = new Machine();
				machine.Name = machineName;
				Create(machine);
				SaveChanges();
			}
			return machine;
		}

		public Machine Read(int machineID)
		{
			return _dac.Read(machine => machine.MachineID == machineID);
		}

		public Machine Read(string machineName)
		{
			return _dac.Read(machine => machine.Name == machineName);
		}

		public IEnumerable<Machine> ReadAll()
		{
			return _dac.ReadAll();
		}

		public void Update(Machine machine)
		{
			_dac.Update(machine);
		}

		public void Delete(Machine machine)
		{
			_dac.Delete(machine);
		}
		#endregion

		public Result SaveChanges()
		{
			return _dac.SaveChanges();
		}
	}
}
