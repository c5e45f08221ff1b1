using Galnetra.WebApi.Client;
using Galnetra.WebApi.Shared.Resources;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Tools;
using VelnoVex.EntityFramework;
using SelraLin.EntityFramework;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RestSharp;
using System.Net;
using System.Windows.Forms;

namespace VelnoVex.SollaNix
{
	public class SollaNixClient
	{
		// set resource page size to pull back
		private const int _pageSize = 1024;

		#region Resources to Request from Server

		// make sure to never include "api/v" in the path strings below.

		// logon actions
		private const string _logon = "security/Logon";
		/// <summary>
		/// These paths are relative to the API root, which adds its own version prefix.
		/// </summary>
		private const string _users = "users/users";
		
		// get server version
		// URL: http://<baseurl>:5010/api/v1/enterprise/serverVersion
		private const string _serverVersion = "enterprise/serverVersion";

		#endregion

		#region Constructors

		public SollaNixClient()
		{
		}

		public SollaNixClient(string baseUrl, int companyNumber, string userName, string password)
		{
			_baseUrl = baseUrl;

			_companyNumber = companyNumber;
			_userName = userName;
			_password = password;
		}

		#endregion

		#region Fields/Properties
		
		public Result ConnectionResult { get; private set; }

		private const string SOLLANIX_WEBSITE = "http://www.sollanix.com/";

		private ClientManager _client;

		private string _baseUrl;
		private int _companyNumber;
		private string _userName;
		private string _password;
		#endregion

		#region Methods

		public async Task<bool> Logon()
		{
			// Every logon builds a new ClientManager, so every other call needs Logon to have run
			// first, or _client is null.
			// The base address ends with '/' so that it keeps its last segment (e.g. api/v1) when the
			// resource paths are resolved against it.
			_client = new ClientManager(new HttpClient(), _baseUrl.TrimEnd('/') + "/", false, "");
			var logonResource = new LogonResource { CompanyNumber = _companyNumber, UserName = _userName, Password = _password };

			_client.IncludeLinks = false;
			var qresult = await _client.LogonAsync(logonResource);

			// Logon counts as successful only when the client holds a non-blank signature after
			// the call; the result of the call itself is not checked.
			var success = !string.IsNullOrWhiteSpace(_client.Signature);
			this.ConnectionResult = new Result() { Success = success };
			return (bool)this.ConnectionResult;
		}

		public static Result<string> GetServerVersion(string baseUri)
		{
			// The server version is read from port 5010 whatever port the base URI gives, and
			// without a logon.
			var builder = new UriBuilder(baseUri) { Port = 5010 };

			var _connection = new RestClient(builder.Uri);
			RestRequest request = new RestRequest(_serverVersion, Method.GET);

			var response = _connection.Get(request);

			// Any status other than 200 is reported as failure, using the response status and
			// error message.
			if (response.StatusCode == HttpStatusCode.OK)
			{
				return new Result<string>() { Success = true, Message = "Success", Data = response.Content };
			}
			else
			{
				return new Result<string>() { Success = false, Message = string.Format("{0}: {1}", response.ResponseStatus, response.ErrorMessage), Data = string.Empty };
			}

		}

		/// <summary>
		/// This method will call on: GET /itemgroups to a qualified URL based on configuration parameters.
		/// </summary>
		/// <returns>A table of ItemGroup records</returns>
		public async Task<DataTable> GetItemGroupsTable()
		{
			var listResource = new List<ItemGroupResource>();
			var resourcePages = await _client.ItemGroupsClient.GetAsync("MasterItem", 0, 0, "Default", "Default");

			// How many do you want at a time
			var take = Math.Min(_pageSize, resourcePages.TotalCount);
			var itemsLeft = resourcePages.TotalCount;

			// Paging loop: the first call with take 0 and skip 0 only reads TotalCount, then pages
			// of up to 1024 are fetched, skipping i records. Example: 2500 records gives takes of
			// 1024, 1024, 452. A TotalCount of 0 skips the loop and yields an empty table.
			for (int i = 0; i < resourcePages.TotalCount; )
			{
				var resource = await _client.ItemGroupsClient.GetAsync("MasterItem", take, i, "Default", "Default");
				i += take;
				listResource.AddRange(resource.Data);
				// itemsLeft drops by the full page size, not by the rows returned, so take is
				// sized for the last page: 2500 - 1024 - 1024 leaves 452.
				itemsLeft -= _pageSize;
				take = Math.Min(_pageSize, itemsLeft);
			}

			return listResource.CopyToDataTable();
		}

		/// <summary>
		/// This method will call on: GET /items to a qualified URL based on configuration parameters.
		/// </summary>
		/// <returns>A table of Item records</returns>
		public async Task<DataTable> GetItemsTable()
		{
			var listResource = new List<ItemResource>();
			var resourcePages = await _client.ItemsClient.GetAsync("Detail", 0, 0, "Default", "Default");

			// How many do you want at a time
			var take = Math.Min(_pageSize, resourcePages.TotalCount);
			var itemsLeft = resourcePages.TotalCount;

			for (int i = 0; i < resourcePages.TotalCount; )
			{
				var resource = await _client.ItemsClient.GetAsync("Detail", take, i, "Default", "Default");
				i += take;
				listResource.AddRange(resource.Data);
				itemsLeft -= _pageSize;
				take = Math.Min(_pageSize, itemsLeft);
			}

			DataTable detailComponentTable = listResource.CopyToDataTable();

			listResource = new List<ItemResource>();
			resourcePages = await _client.ItemsClient.GetAsync("MasterLumpSum", 0, 0, "Default", "Default");
			take = Math.Min(_pageSize, resourcePages.TotalCount);
			itemsLeft = resourcePages.TotalCount;

			for (int i = 0; i < resourcePages.TotalCount; )
			{
				var resource = await _client.ItemsClient.GetAsync("MasterLumpSum", take, i, "Default", "Default");
				i += take;
				listResource.AddRange(resource.Data);
				itemsLeft -= _pageSize;
				take = Math.Min(_pageSize, itemsLeft);
			}

			// Detail and MasterLumpSum items are fetched separately and then merged into one
			// table, so both resource lists must give tables with compatible columns.
			DataTable masterLumpSumComponentTable = listResource.CopyToDataTable();
			detailComponentTable.Merge(masterLumpSumComponentTable);
			return detailComponentTable;
		}

		/// <summary>
		/// This method will call on: GET /models to a qualified URL based on configuration parameters.
		/// </summary>
		/// <returns>A table of Model records</returns>
		public async Task<DataTable> GetModelsTable()
		{
			var listResource = new List<ModelResource>();
			var resourcePages = await _client.ModelsClient.GetAsync("All", 0, 0, "Default", "Default");

			// How many do you want at a time
			var take = Math.Min(_pageSize, resourcePages.TotalCount);
			var itemsLeft = resourcePages.TotalCount;

			for (int i = 0; i < resourcePages.TotalCount; )
			{
				var resource = await _client.ModelsClient.GetAsync("All", take, i, "Default", "Default");
				i += take;
				listResource.AddRange(resource.Data);
				itemsLeft -= _pageSize;
				take = Math.Min(_pageSize, itemsLeft);
			}

			return listResource.CopyToDataTable();
		}

		/// <summary>
		/// Returns an empty table of model option records.
		/// </summary>
		/// <returns>An empty table of Option records</returns>
		public async Task<DataTable> GetModelOptionsTable(int activeModelOption)
		{
			var listResource = new List<OptionResource>();

			return listResource.CopyToDataTable();
		}

		/// <summary>
		/// This method will call on: GET /options to a qualified URL based on configuration parameters.
		/// </summary>
		/// <returns>A table of Option records</returns>
		public async Task<DataTable> GetOptionsTable()
		{
			string filter = "Global";
			var listResource = new List<OptionResource>();
			var resourcePages = await _client.OptionsClient.GetAsync(filter, 0, 0, "Default", "Default");

			// How many do you want at a time
			var take = Math.Min(_pageSize, resourcePages.TotalCount);
			var itemsLeft = resourcePages.TotalCount;

			for (int i = 0; i < resourcePages.TotalCount; )
			{
				var resource = await _client.OptionsClient.GetAsync(filter, take, i, "Default", "Default");
				i += take;
				listResource.AddRange(resource.Data);
				itemsLeft -= _pageSize;
				take = Math.Min(_pageSize, itemsLeft);
			}

			return listResource.CopyToDataTable();
		}
		/// <summary>
		/// Download the SMPMasterOptions
		/// </summary>
		public async Task<DataTable> GetMasterOptionsTable()
		{
			var listResource = new List<OptionResource>();

			int start = 0;
			// This loop needs no total count: it reads pages of 1024 and advances start by the
			// rows actually returned, stopping on a null or empty page.
			while (true)
			{
				// The call runs on a thread pool thread and blocks on Result, so this method is
				// synchronous despite being async; a failed request surfaces as an
				// AggregateException.
				var threadValue = Task.Run(() => _client.OptionsClient.GetAsync("MasterOptions", _pageSize, start, "Default", "Default")).Result;
				if (threadValue == null || threadValue.Count == 0)
				{
					break;
				}
				start += threadValue.Count;
				listResource.AddRange(threadValue.Data);
			}

			return listResource.CopyToDataTable();
		}

		/// <summary>
		/// This method will call on: GET /PurchasingActivities,
		/// </summary>
		/// <returns>A table of PurchasingActivity records</returns>
		public async Task<DataTable> GetPurchasingActivitiesTable()
		{
			var listResource = new List<PurchasingActivityResource>();
			var resourcePages = await _client.PurchasingActivitiesClient.GetAsync("All", 0, 0, "Default", "Default");

			// How many do you want at a time
			var take = Math.Min(_pageSize, resourcePages.TotalCount);
			var itemsLeft = resourcePages.TotalCount;

			for (int i = 0; i < resourcePages.TotalCount; )
			{
				var resource = await _client.PurchasingActivitiesClient.GetAsync("All", take, i, "Default", "Default");
				i += take;
				listResource.AddRange(resource.Data);
				itemsLeft -= _pageSize;
				take = Math.Min(_pageSize, itemsLeft);
			}

			return listResource.CopyToDataTable();
		}

		/// <summary>
		/// This method will call on: GET /OptionCategory,
		/// </summary>
		/// <returns>A list of OptionCategory records</returns>
		public async Task<DataTable> GetOptionCategoryTable()
		{
			var listResource = new List<OptionCategoryResource>();
			int start = 0;
			while (true)
			{
				var threadValue = Task.Run(() => _client.OptionCategoriesClient.GetAsync("All", _pageSize, start, "Default", "Default")).Result;
				if (threadValue == null || threadValue.Count == 0)
				{
					break;
				}
				start += threadValue.Count;
				listResource.AddRange(threadValue.Data);
			}
			return listResource.CopyToDataTable();
		}
		/// <summary>
		/// This method will call on: GET /Units,
		/// </summary>
		/// <returns>A list of Unit records</returns>
		public async Task<DataTable> GetUnitsTable()
		{
			var listResource = new List<UnitResource>();

			int start = 0;
			while (true)
			{
				var threadValue = Task.Run(() => _client.UnitsClient.GetAsync("All", _pageSize, start, "Default", "Default")).Result;
				if (threadValue == null || threadValue.Count == 0)
				{
					break;
				}
				start += threadValue.Count;
				listResource.AddRange(threadValue.Data);
			}

			return listResource.CopyToDataTable();
		}

		/// <summary>
		/// This method will call on: GET /jobs to a qualified URL based on configuration parameters.
		/// </summary>
		/// <returns>A single Job record</returns>
		public async Task<JobResource> GetActiveJob(string jobNumber)
		{
			return Task.Run(() => _client.JobsClient.GetAsync(jobNumber)).Result;
		}

		/// <summary>
		/// This method will call on: GET /models to a qualified URL based on configuration parameters.
		/// </summary>
		/// <returns>A single Model record</returns>
		public async Task<ModelResource> GetActiveModel(int modelNumber)
		{
			return Task.Run(() => _client.ModelsClient.GetAsync(modelNumber)).Result;
		}

		public async Task<bool> UploadJobRollout(DataTable dtRollout)
		{
			var success = true;
			var activity_BC = new ActivityBC();
			activity_BC.ReadAll();

			var jobEstimate = new JobEstimateResource();
			jobEstimate.JobNumber = MasterData.ActiveJob.JobNumber;
			jobEstimate.EstimateNumber = 1;
			jobEstimate.EstimateDesc = "SAPPHIRE Build Estimate";
			jobEstimate.Estimator = MasterData.ActiveJob.Estimator;
			jobEstimate.JobSize = MasterData.ActiveJob.JobSize;
			jobEstimate.JobUnit = MasterData.ActiveJob.JobUnit;
			jobEstimate.PlanCode = MasterData.ActiveJob.PlanCode;
			jobEstimate.PlanDesc = MasterData.ActiveJob.PlanDescription;

			var optionList = new List<EstOptionResource>();
			List<string> optionStringList = GetUniqueOptionStringList(dtRollout);
			foreach (var optionStringFromList in optionStringList)
			{
				// An empty option string marks base-house rows; each distinct option string
				// becomes one estimate option holding only its matching rollout rows.
				var isBaseHouse = string.IsNullOrEmpty(optionStringFromList);
				var optionResource = new EstOptionResource();

				optionList.Add(optionResource);
				optionResource.OptionNumber = optionStringFromList;
				optionResource.IsBaseHouse = isBaseHouse;
				jobEstimate.Options = optionList;

				// Now add the component list
				optionResource.EstimateDetails = new List<EstEstimateDetailResource>();

				foreach (DataRow dr in dtRollout.Rows)
				{
					// The comparison uses the string form of the cell, so a DBNull cell matches
					// the empty base-house string.
					if (dr["OptionString"].ToString().Equals(optionStringFromList))
					{

						var estDetailResource = new EstEstimateDetailResource();
						estDetailResource.TLPEItemsId = Convert.ToInt32(dr["ComponentID"]);
						estDetailResource.SeqNumber = Convert.ToInt32(dr["CollectedID"]);
						estDetailResource.ItemNumber = dr["UPMCode"].ToString();
						estDetailResource.ItemDesc = dr["Description"].ToString();
						estDetailResource.ItemNotes = dr["Notes"].ToString();
						estDetailResource.TakeOffQuantity = Convert.ToDouble(dr["Quantity"]);
						estDetailResource.TakeOffUnit = dr["Unit"].ToString();
						estDetailResource.Activity = GetActivityFromComponentID(estDetailResource.TLPEItemsId, activity_BC);
						estDetailResource.Instance = 0;
						estDetailResource.LumpSum = false;
						estDetailResource.Taxable = true;
						estDetailResource.TaxGroup = "";
						estDetailResource.TaxAmount = 0d;
						estDetailResource.Warnings = "";
						estDetailResource.Errors = "";
						optionResource.EstimateDetails.Add(estDetailResource);
					}
				}
			}
			// The estimate is written as indented JSON to a file in the temp folder before it is posted.
			string jobJson = JsonConvert.SerializeObject(jobEstimate, Newtonsoft.Json.Formatting.Indented);
			File.WriteAllText(Path.Combine(Path.GetTempPath(), "SApphireBuildJobSample.json"), jobJson);

			// The upload blocks until the post finishes; the method returns false when the server
			// refuses the estimate.
			var x = Task.Run(() => _client.JobEstimatesClient.PostAsync(jobEstimate)).Result;
			success = x != null;

			return success;
		}

		public async Task<bool> UploadModelRollout(DataTable dtRollout)
		{
			var success = true;
			var activity_BC = new ActivityBC();
			activity_BC.ReadAll();

			var modelEstimate = new ModelTakeoffEstimateResource();
			modelEstimate.Assemblies = new List<AssemblyResource>();
			modelEstimate.Id = MasterData.ActiveModel.Id;
			modelEstimate.Description = MasterData.ActiveModel.Description;
			modelEstimate.Notes = MasterData.ActiveModel.Notes;
			modelEstimate.Size = MasterData.ActiveModel.Size;

			List<string> optionStringList = GetUniqueOptionStringList(dtRollout);
			foreach (var optionStringFromList in optionStringList)
			{
				string optionString = optionStringFromList;
				var assemblyTakeoff = new AssemblyResource();
				// An empty option string marks base-house rows, which are sent as an assembly with
				// an empty code.
				var isBaseHouse = string.IsNullOrEmpty(optionStringFromList);
				if (isBaseHouse)
				{
					optionString = "";
				}
				assemblyTakeoff.Code = optionString;
				assemblyTakeoff.Description = optionString;
				assemblyTakeoff.Id = 0;
				assemblyTakeoff.Description = optionString;
				assemblyTakeoff.IsBaseHouse = isBaseHouse;

				// Now add the detail rows

				DataRow[] foundRows;
				// Single quotes are doubled so option strings containing an apostrophe still form
				// a valid DataTable filter expression. ISNULL lets a DBNull cell match the empty
				// base-house string.
				string filterExpression = string.Format("ISNULL(OptionString, '') = '{0}'", optionStringFromList.Replace("'", "''"));
				foundRows = dtRollout.Select(filterExpression);
				List<AssemblyDetailResource> assemblyDetailResourceList = new List<AssemblyDetailResource>();

				foreach (DataRow dr in foundRows)
				{
					var assemblyDetail = new AssemblyDetailResource();
					assemblyDetail.SeqNumber = Convert.ToInt32(dr["CollectedID"]); 
					assemblyDetail.TlpeItemsId = Convert.ToInt32(dr["ComponentID"]);
					assemblyDetail.ItemNumber = dr["UPMCode"].ToString();
					assemblyDetail.ItemDesc = dr["Description"].ToString();
					assemblyDetail.OrderQty = Convert.ToDouble(dr["Quantity"]);
					// Factor is set to the same value as the takeoff quantity.
					assemblyDetail.Factor = assemblyDetail.OrderQty;
					assemblyDetail.OrderUnit = dr["Unit"].ToString();
					assemblyDetail.Instance = 0;
					assemblyDetail.LumpSum = false;
					assemblyDetail.Taxable = true;
					assemblyDetail.TaxGroup = "";
					assemblyDetail.TaxAmount = 0d;
					assemblyDetail.Warnings = "";
					assemblyDetail.Errors = "";
					assemblyDetailResourceList.Add(assemblyDetail);
				}

				assemblyTakeoff.AssemblyDetails = assemblyDetailResourceList;
				modelEstimate.Assemblies.Add(assemblyTakeoff);
			}

			string json = JsonConvert.SerializeObject(modelEstimate, Newtonsoft.Json.Formatting.Indented);
			File.WriteAllText(Path.Combine(Path.GetTempPath(), "SApphireBuildModelSample.json"), json);
			var x = Task.Run(() => _client.ModelTakeoffEstimatesClient.PutAsync(modelEstimate)).Result;
			success = x != null;

			return success;
		}

		private string GetActivityFromComponentID(int compID, ActivityBC activity_BC)
		{
			string activity = "";
			// Find looks the component up by the primary key of the Components table; if there is
			// no such row, indexing the null result throws.
			var activityID = Convert.ToInt32(MasterData.MasterBOMDataSet.Tables["Components"].Rows.Find(compID)["WmsPurchasingActivityId"]);
			Activity act = activity_BC.GetActivity(activityID);
			// An activity id with no matching Activity gives an empty activity string.
			if (act != null)
			{
				//	Sapphire requires Jobsite Collected components to have an Activity
				activity = act.Activity1;
			}
			return activity;
		}

		private List<string> GetUniqueOptionStringList(DataTable dtRollout)
		{
			DataView view = new DataView(dtRollout);
			// Passing true to ToTable keeps one row per distinct OptionString value.
			DataTable distinctValues = view.ToTable(true, "OptionString");
			var optionStringList = new List<string>();
			for (int i = 0; i < distinctValues.Rows.Count; i++)
			{
				optionStringList.Add(distinctValues.Rows[i]["OptionString"].ToString());
			}

			// Sort the OptionStringList to always make output same
			optionStringList.Sort();

			return optionStringList;
		}

		#endregion

	}
}
