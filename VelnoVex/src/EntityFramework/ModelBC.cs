/*
 * Handles model records through one ModelDAC created in the constructor, with lookups by ModelID
 * or by ProjectDirectory. CreateOrAttach combines the directory lookup with Create and SaveChanges
 * to find or insert a model.
 */
using System.Collections.Generic;
using RenlaDex.EntityFrameworkDAC;
using SelraLin.EntityFramework;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
	public class ModelBC
	{
		private ModelDAC _dac;

		public ModelBC()
		{
			ResetDAC();
		}

		private void ResetDAC()
		{
			_dac = new ModelDAC();
		}

		#region CRUD
		public void Create(Model mdl)
		{
			_dac.Create(mdl);
		}

		public Model Read(int modelID)
		{
			return _dac.Read(mdl => mdl.ModelID == modelID);
		}

		/// <summary>
		/// Looks up by ProjectDirectory, not by name, and CreateOrAttach uses this as its only
		/// match key.
		/// </summary>
		public Model Read(string projectDirectory)
		{
			return _dac.Read(mdl => mdl.ProjectDirectory == projectDirectory);
		}

		/// <summary>
		/// modelName is used only when no model has this directory. An existing model comes back
		/// with its stored Name even if modelName differs. A new model is saved right away.
		/// </summary>
		public Model CreateOrAttach(string modelName, string projectDirectory)
		{
            Model model = Read(projectDirectory);
			if (model == null)
			{
				model = new Model();
				model.Name = modelName;
				model.ProjectDirectory = projectDirectory;
				Create(model);
				SaveChanges();
			}
			return model;
		}

		public IEnumerable<Model> ReadAll()
		{
			return _dac.ReadAll();
		}

		public void Update(Model mdl)
		{
			_dac.Update(mdl);
		}

		public void Delete(Model mdl)
		{
			_dac.Delete(mdl);
		}
		#endregion

		public Result SaveChanges()
		{
			return _dac.SaveChanges();
		}
	}
}
