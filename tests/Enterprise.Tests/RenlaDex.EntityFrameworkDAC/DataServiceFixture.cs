using System;
using LANROTRODatabaseWrapper;
using Xunit;

namespace Enterprise.Tests.DataAccess
{
    /// <summary>
    /// The data-service stand-in, hosted in the test process on a free loopback port, with the
    /// wrapper (and so every DAC made afterwards) pointed at it.
    /// </summary>
    public sealed class DataServiceFixture : IDisposable
    {
        public DataService.DataServiceHost Host { get; } = new DataService.DataServiceHost(0);

        public DataServiceFixture()
        {
            Host.Start();
            Connect();
        }

        public void Connect()
        {
            Settings.WebServiceAddress = Host.BaseAddress;
            Settings.Company = "Default";
            DatabaseServiceWrapper.Initalize();
        }

        public void Dispose() => Host.Dispose();
    }

    [CollectionDefinition("DataService")]
    public class DataServiceCollection : ICollectionFixture<DataServiceFixture>
    {
    }
}
