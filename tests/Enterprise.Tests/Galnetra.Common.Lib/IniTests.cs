using System.IO;
using Galnetra.Common.Lib.Company;
using Galnetra.Common.Lib.IO;
using Xunit;

namespace Enterprise.Tests.GalnetraCommonLib
{
	/// <summary>PMServer.ini (found through the registry) and the company settings in it.</summary>
	[Collection("SollaNix install")]
	public class IniTests
	{
		readonly SollaNixInstall install;

		public IniTests(SollaNixInstall install)
		{
			this.install = install;
			File.WriteAllLines(Path.Combine(install.Root, "PMWinstall", "INIFiles", "PMServer.ini"), new[]
			{
				"; written by the test",
				"[COMPANY01]", "CompanyName=Acme Homes", @"PSDATAPATH=dbsrv:C:\data\acme.fdb",
				"[COMPANY12]", "CompanyName=Beta Builders",
				"[Paths]", "ExternalIP=127.0.0.1",
				"[ReportingService]", "Port=8080",
				"[TIMBERLINECREDENTIALS]", "UserID=tl", "Pwd=" + ServiceUtils.Encrypt("tl-secret"),
				"[PRODUCTUPDATES]", "UpgradingDB=1",
			});
		}

		[Fact]
		public void CompaniesAreReadAndGivenAStoredGuid()
		{
			Assert.Equal(new[] { 1, 12 }, PMServerIni.GetCompanies());
			var acme = new CompanySettings(1);
			Assert.Equal("Acme Homes", acme.CompanyName);
			Assert.Equal("dbsrv", acme.GalnetraDbServerName);
			Assert.Equal(@"C:\data\acme.fdb", acme.GalnetraDbPath);

			string guid = PMServerIni.GetCompanyGUIDByCompanyNumber(12);
			Assert.Equal(guid, PMServerIni.GetCompanyGUIDByCompanyNumber(12));
			Assert.Equal(12, PMServerIni.GetCompanyNumberByGUID(guid));
			Assert.Equal(guid, new CompanySettings(12).CompanyGuid);
			Assert.Equal(-1, PMServerIni.GetCompanyNumberByGUID("none"));
		}

		[Fact]
		public void ServerValuesAndDriveMappings()
		{
			Assert.Equal("http://127.0.0.1:8080", PMServerIni.GetReportingServiceURL());
			Assert.Equal("tl", PMServerIni.GetTLUserID());
			Assert.Equal("tl-secret", PMServerIni.GetTLUserPassword());
			Assert.True(PMServerIni.InUpgradeMode());
			Assert.Empty(PMServerIni.GetUNCPaths());

			PMServerIni.SetUNCPaths(new[] { @"P|\\srv\plans", @"Q|\\srv\quotes" });
			Assert.Equal(new[] { @"P|\\srv\plans", @"Q|\\srv\quotes" }, PMServerIni.GetUNCPaths());
			Assert.Equal(@"\\srv\quotes", PMServerIni.GetUNCPath("q"));
			Assert.Equal("Acme Homes", new CompanySettings(1).CompanyName);
		}

		[Theory]
		[InlineData(3, "COMPANY03")]
		[InlineData(12, "COMPANY12")]
		public void CompanyNumbersFormatAndParseBack(int number, string section)
		{
			Assert.Equal(section, PMServerIni.FormatCompanyNumber(number));
			Assert.Equal(number, PMServerIni.ExtractCompanyNumber(section));
			Assert.Equal(-1, PMServerIni.ExtractCompanyNumber("COMPANYX"));
		}
	}
}
