using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using Xunit;

namespace Enterprise.Tests.GalnetraCommonLib
{
	/// <summary>
	/// Runs code the way a host program of the common library does: in its own application domain
	/// with its own .config file (ConfigurationManager, the default web proxy and static state are
	/// per domain). Values go in and out through the domain's data slots.
	/// </summary>
	static class CommonLibHost
	{
		public static object Run(string configXml, CrossAppDomainDelegate body, params object[] data)
		{
			string config = Path.Combine(Path.GetTempPath(), "galnetra-" + Guid.NewGuid().ToString("N") + ".config");
			File.WriteAllText(config, configXml ?? "<configuration/>");
			var setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(CommonLibHost).Assembly.Location), ConfigurationFile = config };
			AppDomain domain = AppDomain.CreateDomain("host", null, setup);
			try
			{
				domain.SetData("config", config);
				for (int i = 0; i < data.Length; i += 2)
					domain.SetData((string)data[i], data[i + 1]);
				domain.DoCallBack(body);
				return domain.GetData("result");
			}
			finally
			{
				AppDomain.Unload(domain);
				File.Delete(config);
			}
		}

		public static T Get<T>(string name) => (T)AppDomain.CurrentDomain.GetData(name);

		public static void Result(object value) => AppDomain.CurrentDomain.SetData("result", value);

		/// <summary>A loopback port that nothing listens on.</summary>
		public static int ClosedPort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}
	}

	/// <summary>
	/// A SollaNix install in a temporary folder: HKLM\Software\Wow6432Node\SollaNix\RootInstPath
	/// (Mono keeps HKLM in files under /etc/mono/registry, writable by root) points at it, and the
	/// key is removed again when the collection is done.
	/// </summary>
	public class SollaNixInstall : IDisposable
	{
		public string Root { get; } = Path.Combine(Path.GetTempPath(), "sollanix-" + Guid.NewGuid().ToString("N"));

		public SollaNixInstall()
		{
			Directory.CreateDirectory(Path.Combine(Root, "PMWinstall", "INIFiles"));
			Directory.CreateDirectory(Path.Combine(Root, "PMWinstall", "Services"));
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyName))
				key.SetValue("RootInstPath", Root);
		}

		static string KeyName => IntPtr.Size == 8 ? "Software\\Wow6432Node\\SollaNix" : "Software\\SollaNix";

		public void Dispose()
		{
			Registry.LocalMachine.DeleteSubKeyTree(KeyName, false);
			Directory.Delete(Root, true);
		}
	}

	[CollectionDefinition("SollaNix install")]
	public class SollaNixInstallCollection : ICollectionFixture<SollaNixInstall> { }
}
