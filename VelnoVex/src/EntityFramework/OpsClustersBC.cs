/*
 * Handles cluster records through one OpsClustersDAC, with single lookups by Key. The full list is
 * cached in a static field, so repeated ReadAll calls avoid reloading unless a refresh is asked
 * for.
 */
using System.Collections.Generic;
using System.Linq;
using RenlaDex.EntityFrameworkDAC;
using SelraLin.EntityFramework;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
	public class OpsClustersBC
	{
		private OpsClustersDAC _dac;
		/// <summary>
		/// Static, so the cached list is shared by every OpsClustersBC instance in the process
		/// rather than tied to one instance's DAC.
		/// </summary>
		private static IEnumerable<OpsClusters> _clusters;

		public OpsClustersBC()
		{
			ResetDAC();
		}

		private void ResetDAC()
		{
			_dac = new OpsClustersDAC();
		}

		public void Create(OpsClusters cluster)
		{
			_dac.Create(cluster);
		}

		public OpsClusters Read(string key)
		{
			return _dac.Read(cluster => cluster.Key == key);
		}

		public IEnumerable<OpsClusters> ReadAll(bool refresh = false)
		{
			// The first call, or any call with refresh true, loads the whole table and
			// materializes it with ToList. Later calls return that same list, so rows added or
			// changed since stay unseen until a refresh.
			if (refresh || _clusters == null)
			{
				_clusters = _dac.ReadAll().ToList();
			}
			return _clusters;
		}

		public void Update(OpsClusters cluster)
		{
			_dac.Update(cluster);
		}

		public void Delete(OpsClusters cluster)
		{
			_dac.Delete(cluster);
		}

		public Result SaveChanges()
		{
			return _dac.SaveChanges();
		}
	}
}
