using System;
using System.IO;
using System.Linq;
using Galnetra.Common.Lib.Encryption;
using Galnetra.Common.Lib.Settings.Enterprises;
using Xunit;
using EnterpriseSettings = Galnetra.Common.Lib.Settings.Enterprises.Enterprise;

namespace Enterprise.Tests.GalnetraCommonLib
{
	/// <summary>
	/// The GalnetraNet section of the host's .config (client credentials, enterprise server,
	/// monitored services, debug flag) read and saved by Enterprise; GalnetraNetConfig paths.
	/// </summary>
	[Collection("SollaNix install")]
	public class EnterpriseConfigTests
	{
		const string Section =
			"<configSections><section name=\"GalnetraNet\" type=\"Galnetra.Common.Lib.Settings.Enterprises.GalnetraNetConfigurationSection, Galnetra.Common.Lib\" /></configSections>";

		public static string Config(string galnetraNet, string appSettings = "") =>
			"<configuration>" + Section + "<GalnetraNet>" + galnetraNet + "</GalnetraNet><appSettings>" + appSettings + "</appSettings></configuration>";

		readonly SollaNixInstall install;

		public EnterpriseConfigTests(SollaNixInstall install)
		{
			this.install = install;
		}

		[Fact]
		public void EnterpriseReadsAndSavesTheGalnetraNetSection()
		{
			string config = Config(
				"<enterprise enterpriseServer=\"127.0.0.1\" enterpriseServerPort=\"8100\" />" +
				"<clientCredentials clientID=\"C-1\" clientPassword=\"" + StringEncryption.Encrypt("pw-1") + "\" />" +
				"<Debug Verbose=\"true\" />" +
				"<monitoredServices><add serviceName=\"PMService\" start=\"true\" stop=\"false\" isprotected=\"true\" /></monitoredServices>");

			var result = (string[])CommonLibHost.Run(config, () =>
			{
				var enterprise = new EnterpriseSettings();
				enterprise.MonitoredServices.Add(new Galnetra.Common.Datatypes.MonitoredService("Bootstrap", false, true, false));
				enterprise.MaintenanceLastRun = new DateTime(2024, 5, 6);
				enterprise.Save();
				var reloaded = new EnterpriseSettings();
				CommonLibHost.Result(new[]
				{
					enterprise.ClientID, enterprise.ClientPassword, enterprise.HostedServer + ":" + enterprise.HostedPortSecure,
					enterprise.DebugVerbose + " " + enterprise.CanHostLicensing + " " + enterprise.CanHostBootstrap,
					string.Join(",", reloaded.MonitoredServices.Select(m => m.ServiceName + "/" + m.Start + "/" + m.Stop)),
					File.ReadAllText(CommonLibHost.Get<string>("config")),
				});
			});

			Assert.Equal(new[] { "C-1", "pw-1", "127.0.0.1:8100", "True True True", "PMService/True/False,Bootstrap/False/True" }, result.Take(5));
			Assert.Contains("MaintLastRun", result[5]);
			Assert.DoesNotContain("pw-1", result[5]);
		}

		[Fact]
		public void ClientCredentialsComeFromRegistrationIniWhenTheConfigHasNone()
		{
			File.WriteAllLines(Path.Combine(install.Root, "PMWinstall", "Services", "Registration.ini"),
				new[] { "[Registration]", "ClientID=REG-7", "Password=reg-pw" });

			var result = (string[])CommonLibHost.Run("<configuration/>", () =>
			{
				var enterprise = new EnterpriseSettings();
				CommonLibHost.Result(new[]
				{
					enterprise.ClientID + " " + enterprise.ClientPassword + " " + enterprise.CanHostLicensing + " " + enterprise.CanHostBootstrap,
					new EnterpriseSettings().ClientPassword,
					File.ReadAllText(CommonLibHost.Get<string>("config")),
				});
			});

			Assert.Equal("REG-7 reg-pw True False", result[0]);
			Assert.Equal("reg-pw", result[1]);
			Assert.Contains("clientID=\"REG-7\"", result[2]);
			Assert.DoesNotContain("reg-pw", result[2]);
		}
	}
}
