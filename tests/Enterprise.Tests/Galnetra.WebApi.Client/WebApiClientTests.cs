using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Galnetra.WebApi.Client;
using Galnetra.WebApi.Shared.Resources;
using GalnetraWebApi;
using Xunit;

namespace Enterprise.Tests.GalnetraWebApiClient
{
	/// <summary>
	/// The Web API client through ClientManager against the stand-in server hosted here.
	/// </summary>
	public class WebApiClientTests : IDisposable
	{
		private readonly WebApiServer _server = WebApiServer.Start("--user", "7:tester:secret");
		private readonly ClientManager _client;

		public WebApiClientTests()
		{
			_client = new ClientManager(new HttpClient(), _server.RootUri);
		}

		public void Dispose()
		{
			_server.Dispose();
		}

		[Fact]
		public void Logon_RefusesAWrongPassword_ThenSignsTheRequests()
		{
			Assert.Equal(typeof(WebApiServer).Assembly.GetName().Version.ToString(), _client.VersionClient.Get().Version);
			Assert.Null(_client.UnitsClient.Get());
			Assert.Contains("wrong user name or password", Assert.Throws<Exception>(() => _client.Logon(7, "tester", "wrong")).Message);
			Assert.True(_client.Logon(7, "tester", "secret").Result);
			Assert.Equal("tester", _client.LogonClient.Get().UserName);
			Assert.Equal(0, _client.UnitsClient.Get().TotalCount);
		}

		[Fact]
		public void BlockingCalls_ReturnOnAWindowThread()
		{
			Assert.Equal(0, MaterialManager.Ui.Run(() =>
			{
				_client.Logon(7, "tester", "secret");
				return _client.UnitsClient.Get().TotalCount;
			}, 20));
		}

		[Fact]
		public void SecondLogon_OnAnHttpClientWithItsOwnAddress_KeepsRequestsSigned()
		{
			var client = new ClientManager(new HttpClient { BaseAddress = new Uri(_server.RootUri) });
			client.Logon(7, "tester", "secret");
			client.Logon(7, "tester", "secret");
			Assert.NotNull(client.UnitsClient.Get());
		}

		[Fact]
		public void Units_CreatePageUpdateAndDelete_WithETagsFromTheStoredUnit()
		{
			_client.Logon(7, "tester", "secret");
			var units = _client.UnitsClient;
			var lf = new[] { "EA", "LF", "SF" }.Select(u => units.Post(new UnitResource { Unit = u, ResultType = u == "LF" ? "Length" : "Count" })).ToList()[1];
			Assert.Equal(2, lf.Id);
			var count = units.Get("All", 0, 0);
			Assert.Equal(new[] { 0, 3 }, new[] { count.Count, count.TotalCount });
			Assert.Equal(0, units.Get("All", 10, 3).Count);
			Assert.Equal(new[] { "SF", "LF" }, units.Get(new PageRequest { Take = 2, Sort = "Unit", SortDirection = "Descending" }).Data.Select(u => u.Unit));
			Assert.Equal("LF", units.Get("Length").Data.Single().Unit);
			var etag = units.GetETagForUnit(lf.Id).ETagValue;
			Assert.Equal(etag, units.Get(lf.Id).ETag);
			lf.Decimal = 2;
			Assert.Equal(2, units.Put(lf).Decimal);
			Assert.NotEqual(etag, units.GetETagsForUnits(new PageRequest { Skip = 1, Take = 1 }).Data.Single().ETagValue);
			Assert.True(units.Delete(lf.Id).Result);
			Assert.Null(units.Get(lf.Id));
		}

		[Fact]
		public void NestedRoutes_FollowTheJoiningIds()
		{
			_client.Logon(7, "tester", "secret");
			var division = _client.DivisionsClient.Post(new DivisionResource { Name = "North" });
			var subdivision = _client.SubdivisionsClient.Post(new SubdivisionResource { Name = "Oak Hill", DivisionId = division.Id });
			_client.JobsClient.Post(new JobResource { JobNumber = "J-100", DivisionId = division.Id, SubdivisionId = subdivision.Id });
			_client.JobsClient.Post(new JobResource { JobNumber = "J-200" });
			Assert.Equal("J-100", _client.DivisionsClient.GetJobs(division.Id).Data.Single().JobNumber);
			Assert.Equal("J-100", _client.SubdivisionsClient.GetJobsForSubdivision(subdivision.Id).Data.Single().JobNumber);
			Assert.Equal("Oak Hill", _client.DivisionsClient.GetSubdivisions(division.Id, new PageRequest()).Data.Single().Name);
			_client.CutoffPhasesClient.Post(new CutoffPhaseResource { CutoffPhase = "FRAMING", DivisionId = division.Id });
			_client.CutoffPhasesClient.Post(new CutoffPhaseResource { CutoffPhase = "ROOF", DivisionId = 9 });
			Assert.Equal("FRAMING", _client.CutoffPhasesClient.Get(division.Id, "All").Data.Single().CutoffPhase);

			var trade = _client.TradesClient.Post(new TradeResource { Name = "FRAME" });
			var activity = _client.PurchasingActivitiesClient.Post(new PurchasingActivityResource { Name = "LUMBER", TradeId = trade.Id });
			var group = _client.ItemGroupsClient.Post(new ItemGroupResource { Name = "STUDS" });
			var item = _client.ItemsClient.Post(new ItemResource { Name = "2X4-8", ItemGroupId = group.Id, PurchasingActivityId = activity.Id });
			Assert.Equal("LUMBER", _client.TradesClient.GetPurchasingActivitiesForTrade(trade.Id).Data.Single().Name);
			Assert.Equal("STUDS", _client.ItemsClient.GetItemGroupForItem(item.Id).Name);
			Assert.Equal("LUMBER", _client.ItemsClient.GetPurchasingActivityForItem(item.Id).Name);

			var category = _client.OptionCategoriesClient.Post(new OptionCategoryResource { OptionCategoryCode = "EXT" });
			var model = _client.ModelsClient.Post(new ModelResource { Name = "ASPEN" });
			var option = _client.OptionsClient.Post(new OptionResource { Code = "GAR3", ModelId = model.Id, Category = category.Id });
			Assert.Equal("GAR3", _client.ModelsClient.GetOptionsForModel(model.Id).Data.Single().Code);
			Assert.Equal("EXT", _client.OptionsClient.GetForOption(option.Id).OptionCategoryCode);
		}

		[Fact]
		public void Estimates_JobModelAndWorksheet_AreStoredAndReadBack()
		{
			_client.Logon(7, "tester", "secret");
			var detail = new EstEstimateDetailResource { ItemNumber = "2X4-8", TakeOffQuantity = 120 };
			var option = new EstOptionResource { OptionNumber = "GAR3", EstimateDetails = new List<EstEstimateDetailResource> { detail } };
			var job = _client.JobEstimatesClient.Post(new JobEstimateResource { JobNumber = "J-100", Options = new List<EstOptionResource> { option } });
			Assert.Equal(120, _client.JobEstimatesClient.Get(job.EstHeaderId.ToString()).Options.Single().EstimateDetails.Single().TakeOffQuantity);
			Assert.True(_client.JobEstimatesClient.Delete(job.EstHeaderId.ToString()).Result);

			var assembly = new AssemblyResource { Code = "GAR3", AssemblyDetails = new List<AssemblyDetailResource> { new AssemblyDetailResource { OrderQty = 4 } } };
			_client.ModelTakeoffEstimatesClient.Put(new ModelTakeoffEstimateResource { Id = 5, Assemblies = new List<AssemblyResource> { assembly } });
			Assert.Equal(4, _client.ModelTakeoffEstimatesClient.Get(5).Assemblies.Single().AssemblyDetails.Single().OrderQty);

			var items = new[] { "WALLS:2X4-8:120", "WALLS:2X6-10:40", "ROOF:SHINGLE:30" }.Select(i => i.Split(':'))
				.Select(i => new TakeoffRolloutItemResource { FeatureCode = i[0], Name = i[1], Quantity = decimal.Parse(i[2]) }).ToList();
			var estimate = _client.EstimatesClient.Post(new TakeoffWorksheetResource
			{
				TakeoffConfiguration = new TakeoffConfigurationResource { Model = "ASPEN" },
				TakeoffRollout = new TakeoffWorksheetRolloutResource { RolloutSections = new List<TakeoffWorksheetRolloutSectionResource> { new TakeoffWorksheetRolloutSectionResource { RolloutItems = items } } }
			});
			Assert.Equal(new[] { "WALLS:2", "ROOF:1" }, estimate.Assemblies.Select(a => a.Code + ":" + a.AssemblyDetails.Count));
			Assert.Equal("ASPEN", _client.EstimatesClient.Get(estimate.Id).Code);
		}
	}
}
