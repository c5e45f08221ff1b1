using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using static LANROTROBlackpointGeneral.Definitions;
using LANROTROBlackpointGeneral.ErrorControls;
using LANROTROBlackpointGeneral.Tools.Extensions;
using SelraLin.EntityFramework;
using VelnoVex;
using VelnoVex.EntityFramework;
using VelnoVex.Events;
using VelnoVex.Settings;
using LANROTRODatabaseWrapper;

namespace VelnoVex.ErrorControls
{
	/// <summary>
	/// Static logging context shared by the whole process; Load must run before any entry is
	/// created, because CreateEntries reads the model, user and machine and looks up type IDs
	/// filled there.
	/// </summary>
	public static class SBErrorLog
	{
		#region Class members

		static int _masterSetID = -1;
        static string _serviceVersion = "";
        static string _databaseVersion = "";

        #endregion Class members

        #region Dictionaries

        /// <summary>
        /// Maps each eErrorType to its database ErrorTypeID; filled by Load and read by
        /// CreateEntries, where a missing key throws and that call returns false.
        /// </summary>
        private static Dictionary<eErrorType, int> _errorTypeIDs = new Dictionary<eErrorType, int>();

		#endregion Dictionaries

		#region Private Variables

		static Machine _machine;
		static string _activeDocument;
		static Orders _order;
		static Model _model;
		static User _user;
		static string _clientVersion;
		static eErrorType _messagingUserErrorLevel;

		#endregion Private Variables

		#region Properties

		/// <summary>
		/// Gets the users current Messagin level, this is retrieved from their user settings
		/// </summary>
		public static eErrorType MessagingUserErrorLevel
		{
			get { return _messagingUserErrorLevel; }
		}

		#region READ ONLY

		/// <summary>
		/// Gets the machine for this error logging system
		/// </summary>
		/// <value>The machine.</value>
		public static Machine Machine
		{
			get { return _machine; }
		}

		/// <summary>
		/// Gets or sets the Order for this error logging system
		/// </summary>
		/// <value>The order.</value>
		public static Orders Order
		{
			get { return _order; }
			set { _order = value; }
		}

		/// <summary>
		/// Gets the user for the Current error logging system
		/// </summary>
		/// <value>The user.</value>
		public static User User
		{
			get { return _user; }
		}

		/// <summary>
		/// Gets the model used by this error logging system
		/// </summary>
		/// <value>The model.</value>
		public static Model Model
		{
			get { return _model; }
		}

		/// <summary>
		/// Gets the Name and extension of the active document for the current error logging system
		/// </summary>
		/// <value>The name of the document.</value>
		public static string ActiveDocument
		{
			get { return _activeDocument; }
			set { _activeDocument = value; }
		}

		/// <summary>
		/// Gets the master set ID.
		/// </summary>
		/// <value>The master set ID.</value>
		public static int MasterSetID
		{
			get { return _masterSetID; }
			set { _masterSetID = value; }
		}

		#endregion READ ONLY

		#endregion Properties

		#region Creating the error log

		/// <summary>
		/// Sets the user error level from the user settings
		/// </summary>
		public static void SetUserErrorLevel()
		{
			// Falls back to Warning when the setting is missing or not a number; any int that
			// parses is cast without a range check.
			eErrorType userLevel = eErrorType.Warning;

			try
			{
				int val = Convert.ToInt32(GeneralSettings.GetUserSettingValue(UserSettingsKey.LogLevel));
				userLevel = (eErrorType)val;
			}
			catch { }

			_messagingUserErrorLevel = userLevel;

		}

		/// <summary>
		/// Initializes the Error Logging system.  
		/// </summary>
		/// <param name="mdl"></param>
		/// <param name="user"></param>
		/// <param name="machine"></param>
		/// <param name="order"></param>
		/// <param name="clientVersion">The version number computed from the attached DB.</param>
		public static void Load(Model mdl, User user, Machine machine, Orders order, string clientVersion)
		{
		    // Any failure here is swallowed, so the ID map may be left partly filled and later
		    // entries for the missing types are not saved.
		    try
		    {
                _clientVersion = clientVersion;
                _user = user;
                _order = order;
                _model = mdl;
                _machine = machine;
                _serviceVersion = DatabaseServiceWrapper.ServiceVersion.ToString();
                _databaseVersion = StoredProceduresBC.GetDatabaseVersionApparent();
                // Cleared first so a second Load does not throw on duplicate keys.
                _errorTypeIDs.Clear();
                var eErrorTypes = Enum.GetNames(typeof(eErrorType));
                List<ErrorType> errorItems = new ErrorTypeBC().ReadAll().ToList();
                for (int i = 0; i < eErrorTypes.Length; i++)
                {
                    // Each enum name must match an ErrorType row's Name exactly; First throws on
                    // the first name with no row, which ends the loop.
                    _errorTypeIDs.Add((eErrorType) Enum.Parse(typeof(eErrorType), eErrorTypes[i]),
                        errorItems.First(et => et.Name == eErrorTypes[i]).ErrorTypeID);
                }

            }
            catch (Exception)
		    {
                
		    }

		}

		/// <summary>
		/// Clears all the errors that belong to the chosen model
		/// </summary>
		public static void Clear()
		{
			// Throws if Load has not set a model.
			new ErrorLogBC().DeleteAllInModel(Model.ModelID);
		}

		/// <summary>
		/// Creates an entry based on the ErrorItem passed in. 
		/// </summary>
		/// <param name="item"></param>
		/// <param name="asyncSave">if set to <c>true</c> [asynchronous save].</param>
		/// <returns>True if successful; False otherwise.</returns>
		public static bool CreateEntry(ErrorItem item, bool asyncSave = true)
		{
			var list = new List<ErrorItem>();
			list.Add(item);

			return CreateEntries(list, asyncSave);
		}

		/// <summary>
		/// Creates an entry in the error log
		/// </summary>
		/// <param name="errorType"></param>
		/// <param name="mainFunction"></param>
		/// <param name="subFunction"></param>
		/// <param name="description"></param>
		/// <param name="e"></param>
		/// <param name="asyncSave">if set to <c>true</c> [asynchronous save].</param>
		/// <returns>True if successful; False otherwise.</returns>
		public static bool CreateEntry(eErrorType errorType, string mainFunction, string subFunction, string description, Exception e, bool asyncSave = true)
		{
			// Throws when e is null, because its Message is read directly.
			description = description + Environment.NewLine + e.Message;
			return CreateEntry(errorType, mainFunction, subFunction, description, asyncSave);
		}

		/// <summary>
		/// Creates an entry in the error log
		/// </summary>
		/// <param name="errorType"></param>
		/// <param name="mainFunction"></param>
		/// <param name="subFunction"></param>
		/// <param name="description"></param>
		/// <returns>True if successful; False otherwise.</returns>
		public static bool CreateEntry(eErrorType errorType, string mainFunction, string subFunction, string description, bool asyncSave = true)
		{
			var file = _activeDocument ?? string.Empty;
			return CreateEntry(errorType, file, mainFunction, subFunction, description, asyncSave);
		}

		/// <summary>
		/// Creates an entry in the error log
		/// </summary>
		/// <param name="errorType">Type of the error.</param>
		/// <param name="file">The file.</param>
		/// <param name="mainFunction">The main function.</param>
		/// <param name="subFunction">The sub function.</param>
		/// <param name="description">The description.</param>
		/// <returns>True if successful; False otherwise.</returns>
		public static bool CreateEntry(eErrorType errorType, string file, string mainFunction, string subFunction, string description, bool asyncSave = true)
		{
			var item = new ErrorItem(errorType, mainFunction, subFunction, description);
			item.DrawingFile = file;
			return CreateEntries(new List<ErrorItem>(){item}, asyncSave);
		}

		/// <summary>
		/// Creates the entries and notify.
		/// </summary>
		/// <param name="errors">The errors.</param>
		public static void CreateEntriesAndNotify(List<ErrorItem> errors)
		{
			if (errors.Any())
			{
				CreateEntries(errors);

				// The lowest enum value is the most severe, so Min picks the worst error in the
				// batch.
				if (ShouldMessage(errors.Min(err => err.ErrorType)))
				{
				}
			}
		}

		/// <summary>
		/// Creates the entries.
		/// </summary>
		/// <param name="errors">The errors.</param>
		/// <param name="asyncSave">if set to <c>true</c> [asynchronous save].</param>
		public static bool CreateEntries(List<ErrorItem> errors, bool asyncSave = true)
		{
			// An empty list counts as success.
			if (errors.Count == 0)
			{
				// We didn't create anything, so we're done.
				return true;
			}

			ErrorLogBC bc = new ErrorLogBC();
			foreach (var err in errors)
			{
				// Filtered entries are skipped silently and do not make the result false.
				if (!ShouldLog(err.ErrorType))
				{
					continue;
				}

				try
				{
					SelraLin.EntityFramework.ErrorLog item = new SelraLin.EntityFramework.ErrorLog();								// Create a new Error log item
					item.ErrorTypeID = _errorTypeIDs[err.ErrorType];		// Set the ErrorTypeID equal to the passed in error type
					item.ErrorTime = DateTime.UtcNow;                           // Set the ErrorTime equal to the current date and time on UTC
					item.ModelID = _model.ModelID;                              // Set the ModelID equal to the current model
                    item.UserID = _user.UserID;                                 // Set the UserID equal to the current user
                    item.MachineID = _machine.MachineID;                        // Set the MachineID equal to the current machine
					// A loaded order overrides the error's own order ID.
					item.OrderID = err.OrderId;                                       // Set the OrderID to the error's order
					if (_order != null)
					{
						item.OrderID = _order.OrderID;
					}
					item.ClientVersion = _clientVersion;
					// Lengths are capped at 512 and 127 characters.
					item.Description = err.Description.Truncate(512);
					
					// Don't want the project directory to be prependended to the drawing file here.
					item.DrawingFile = _model == null || string.IsNullOrEmpty(_model?.ProjectDirectory) ? "" : err.DrawingFile.Replace(_model?.ProjectDirectory, "");
					item.MainFunction = err.MainFunction.Truncate(127);             // Set the MainFunction to what is passed in
					item.SubFunction = err.SubFunction.Truncate(127);               // Set the SubFunction to what is passed in
					item.ServiceVersion = _serviceVersion;
					item.DatabaseVersion = _databaseVersion;

					bc.Create(item);

					// With an async save the returned task is not awaited, so a failed save does
					// not return false here.
					if (asyncSave)
					{
						bc.SaveChangesAsync();
					}
					else
					{
						bc.SaveChanges();
					}
				}
				catch (Exception)
				{
					// The first failure stops the loop, and later items in the list are not
					// written.
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Determines whether [should message] [the specified error item].
		/// </summary>
		/// <param name="currentError">The error type.</param>
		/// <returns>
		///   <c>true</c> if [should message] [the specified error item]; otherwise, <c>false</c>.
		/// </returns>
		static bool ShouldMessage(eErrorType currentError)
		{
			// Lower enum values are more severe, so this is true for errors at or above the user's
			// chosen severity.
			return currentError <= _messagingUserErrorLevel;
		}

		/// <summary>
		/// Proeprty that determines if we should go ahead and create the log entry.
		/// Some errors are always created, some are dependent on whether or not the user has that error set.
		/// </summary>
		/// <param name="currentError">The error type.</param>
		/// <returns>
		///   <c>true</c> if [should log] [the specified error type]; otherwise, <c>false</c>.
		/// </returns>
		static bool ShouldLog(eErrorType currentError)
		{
            // Nothing is logged under this license, whatever the severity.
            if (GeneralSettings.IsMxOnlyLicense) return false; // MX License doesn't log.
			// Error and anything more severe are logged whatever the user's level.
			if (currentError <= eErrorType.Error)
			{
				// These are always logged.
				return true;
			}

			return currentError <= _messagingUserErrorLevel;
		}

		/// <summary>
		/// Creates an entry in the error log and determines whether the user should be notified
		/// </summary>
		/// <param name="errorType"></param>
		/// <param name="mainFunction"></param>
		/// <param name="subFunction"></param>
		/// <param name="description"></param>
		/// <returns>True if the user should be notified; False otherwise.</returns>
		public static bool CreateEntryAndNotify(eErrorType errorType, string mainFunction, string subFunction, string description)
		{
			var file = _activeDocument ?? string.Empty;
			var item = new ErrorItem(errorType, mainFunction, subFunction, description);
			item.DrawingFile = file;
			// Handlers may change the item, so its fields are read back before filtering and
			// logging.
			BlackpointCustomEvents.RaisePreErrorLogEventHandler(item);
			subFunction = item.SubFunction;
			errorType = item.ErrorType;
			mainFunction = item.MainFunction;
			description = item.Description;

			if (ShouldLog(errorType))
			{
				// The item's DrawingFile, even if changed by a handler, is not passed on; this
				// overload logs the active document.
				CreateEntry(errorType, mainFunction, subFunction, description, true);
				BlackpointCustomEvents.RaisePostErrorLogEventHandler(item);
			}

			// The notify result is decided by severity alone, even when nothing was logged.
			if (ShouldMessage(errorType))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Creates an entry in the error log and determines whether the user should be notified
		/// </summary>
		/// <param name="errorType"></param>
		/// <param name="mainFunction"></param>
		/// <param name="subFunction"></param>
		/// <param name="description"></param>
		/// <param name="e"></param>
		/// <returns>True if the user should be notified; False otherwise.</returns>
		public static bool CreateEntryAndNotify(eErrorType errorType, string mainFunction, string subFunction, string description, Exception e)
		{
			var file = _activeDocument ?? string.Empty;
			var item = new ErrorItem(errorType, mainFunction, subFunction, description);
			item.DrawingFile = file;
			BlackpointCustomEvents.RaisePreErrorLogEventHandler(item);
			subFunction = item.SubFunction;
			errorType = item.ErrorType;
			mainFunction = item.MainFunction;
			description = item.Description;

			if (ShouldLog(errorType))
			{
				// This overload appends the exception message to the description.
				CreateEntry(errorType, mainFunction, subFunction, description, e, true);
				BlackpointCustomEvents.RaisePostErrorLogEventHandler(item);
			}

			if (ShouldMessage(errorType))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Creates the entry and notify.
		/// </summary>
		/// <param name="errorType">Type of the error.</param>
		/// <param name="file">The file.</param>
		/// <param name="mainFunction">The main function.</param>
		/// <param name="subFunction">The sub function.</param>
		/// <param name="description">The description.</param>
		/// <returns>True if the user should be notified; False otherwise.</returns>
		public static bool CreateEntryAndNotify(eErrorType errorType, string file, string mainFunction, string subFunction, string description)
		{
			var item = new ErrorItem(errorType, mainFunction, subFunction, description);
			item.DrawingFile = file;
			BlackpointCustomEvents.RaisePreErrorLogEventHandler(item);
			subFunction = item.SubFunction;
			errorType = item.ErrorType;
			mainFunction = item.MainFunction;
			description = item.Description;

			if (ShouldLog(errorType))
			{
				// The file argument from before the pre-log event is used, not the item's
				// DrawingFile.
				CreateEntry(errorType, file, mainFunction, subFunction, description, true);
				BlackpointCustomEvents.RaisePostErrorLogEventHandler(item);
			}

			if (ShouldMessage(errorType))
			{
				return true;
			}
			return false;
		}

		private static void notifyIcon_ErrorClick(object sender, EventArgs e)
		{
			return;
		}

        #endregion Creating the error log
	}
}
