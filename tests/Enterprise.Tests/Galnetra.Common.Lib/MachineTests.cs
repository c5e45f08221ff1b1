using System;
using Galnetra.Common.Lib.Db;
using Galnetra.Common.Lib.IO;
using Galnetra.Common.Lib.Utils;
using Galnetra.Common.Lib.WindowsServices;
using Xunit;

namespace Enterprise.Tests.GalnetraCommonLib
{
	/// <summary>
	/// Machine information, service control, service URLs and database values. WMI (IIS
	/// version, network status), the ODBC DSN calls and service status are Windows-only: under
	/// Mono the service checks answer false as for a service that cannot be queried.
	/// </summary>
	public class MachineTests
	{
		[Fact]
		public void MachineKnowsItselfAndServiceChecksFailSafe()
		{
			Assert.True(MachineInfo.IsMachineKnownBy(" localhost "));
			Assert.True(MachineInfo.IsMachineKnownBy(MachineInfo.MachineName.ToLowerInvariant()));
			Assert.False(MachineInfo.IsMachineKnownBy("no-such-machine"));
			Assert.Equal(Environment.ProcessorCount, MachineInfo.GetProcessorCount(false));

			Assert.False(WindowsServiceController.CanStartService("NoSuchService"));
			Assert.False(WindowsServiceController.CanStopService("NoSuchService"));
			Assert.False(WindowsServiceController.IsServiceRunning("NoSuchService"));
			WindowsServiceController.StartService("NoSuchService", 100);
			WindowsServiceController.RestartService("NoSuchService", 100);
		}

		[Theory]
		[InlineData("http://srv01:8731/PMService", "srv01", "8731")]
		[InlineData("https://srv02:443/x", "srv02", "443")]
		public void ServiceUrlsSplitIntoServerAndPort(string url, string server, string port)
		{
			Assert.Equal(server, ServiceUtils.ExtractServerNameFromUrlWithPort(url));
			Assert.Equal(port, ServiceUtils.ExtractPortFromUrl(url));
			Assert.Equal("srv01:8731/PM", ServiceUtils.BuildTcpServiceUrl("srv01/", "8731", "PM"));
			Assert.Equal("8731", ServiceUtils.ExtractPortFromTcpUrl("srv01:8731/PM"));
		}

		[Fact]
		public void DatabaseValuesAndCodes()
		{
			Assert.Equal(0, DBUtils.DbIntValue(DBNull.Value));
			Assert.Equal(7, DBUtils.DbIntValue(7));
			Assert.Equal(DateTime.MinValue, DBUtils.DbDateTimeValue(DBNull.Value));
			Assert.Null(DBUtils.DbDateTimeValueNull(DBNull.Value));
			Assert.True(DBUtils.DbBoolValue("T"));
			Assert.False(DBUtils.DbBoolValue(DBNull.Value));
			Assert.Equal("TMobile", DBUtils.IntToMobileServiceProvider((int)DBUtils.MobileServiceProviderToInt("tmobile")));
			Assert.Null(DBUtils.MobileServiceProviderToInt("unknown"));
			Assert.Equal("Approved", DBUtils.GetPOStatusDesc(4));
			// The Firebird provider is looked up outside the try, so without it the test throws.
			Assert.Throws<ArgumentException>(() => DBUtils.TestConnection("DataSource=127.0.0.1;Database=x.fdb"));
		}

		[Fact]
		public void ConnectionTestWithTheRegisteredProviderFailsWhenNoServerAnswers()
		{
			string config = "<configuration><system.data><DbProviderFactories><add name=\"FirebirdClient\" invariant=\"FirebirdSql.Data.FirebirdClient\" description=\"Firebird\" " +
				"type=\"FirebirdSql.Data.FirebirdClient.FirebirdClientFactory, FirebirdSql.Data.FirebirdClient\" /></DbProviderFactories></system.data></configuration>";
			object works = CommonLibHost.Run(config, () => CommonLibHost.Result(DBUtils.TestConnection(
				"DataSource=127.0.0.1;Port=" + CommonLibHost.Get<int>("port") + ";Database=/tmp/none.fdb;User=SYSDBA;Password=x;Connection Timeout=3")),
				"port", CommonLibHost.ClosedPort());
			Assert.Equal(false, works);
		}
	}
}
