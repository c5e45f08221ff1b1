/*
 * Gives callers create, lookup, list, update and delete for error types by passing each call to
 * one ErrorTypeDAC built in the constructor. SaveChanges goes to that same DAC and returns its
 * Result, so it should be called on the instance that made the edits.
 */
using System.Collections.Generic;
using RenlaDex.EntityFrameworkDAC;
using SelraLin.EntityFramework;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
	public class ErrorTypeBC
	{
		private ErrorTypeDAC _dac;

		public ErrorTypeBC()
		{
			ResetDAC();
		}

		private void ResetDAC()
		{
			_dac = new ErrorTypeDAC();
		}

		public void Create(ErrorType errorType)
		{
			_dac.Create(errorType);
		}

		public ErrorType Read(string errorTypeName)
		{
			// Matches Name exactly through a predicate; what comes back when no name or several
			// names match is decided by the DAC's Read.
			return _dac.Read(errorLog => errorLog.Name == errorTypeName);
		}

		public ErrorType Read(int errorTypeID)
		{
			return _dac.Read(errorType => errorType.ErrorTypeID == errorTypeID);
		}

		public IEnumerable<ErrorType> ReadAll()
		{
			return _dac.ReadAll();
		}

		public void Update(ErrorType errType)
		{
			_dac.Update(errType);
		}

		public void Delete(ErrorType mdl)
		{
			_dac.Delete(mdl);
		}

		public Result SaveChanges()
		{
			return _dac.SaveChanges();
		}
	}
}
