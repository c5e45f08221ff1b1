using System;
using System.Net;
using System.Xml;
using Galnetra.Common.Lib.Licensing;
using Xunit;

namespace Enterprise.Tests.GalnetraCommonLib
{
	/// <summary>
	/// The licensing API stays in force. Without its server it refuses: no client id, no
	/// account data, and (through a proxy setting at a closed loopback port) no connection.
	/// </summary>
	public class LicensingTests
	{
		[Fact]
		public void WithoutItsServerTheLicensingApiRefuses()
		{
			var result = (string)CommonLibHost.Run(null, () =>
			{
				WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + CommonLibHost.Get<int>("port") + "/");
				string refusal;
				try { new ParatureApi("C-1"); refusal = "accepted"; }
				catch (WebException e) { refusal = e.Status.ToString(); }
				CommonLibHost.Result(ParatureApi.PingParature() + " " + refusal);
			}, "port", CommonLibHost.ClosedPort());

			Assert.Equal("False ConnectFailure", result);
		}

		[Fact]
		public void NoClientIdOrNoAccountDataLicensesNothing()
		{
			var e = Assert.Throws<Exception>(() => new ParatureApi(""));
			Assert.Contains("Client ID is not configured", e.Message);

			var api = new ParatureApi("C-1", new XmlDocument());
			Assert.False(api.ClientIdValid);
			api.InitializeAllData();
			Assert.False(api.Authenticate(""));
			Assert.False(api.IsProductLicensed("Purchasing"));
			Assert.Equal(0, api.GetProductLicenseCount("Purchasing"));
			Assert.Empty(api.GetProducts());
		}
	}
}
