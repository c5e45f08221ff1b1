using System;
using System.Linq;
using System.Net.Http;
using Galnetra.WebApi.Client;
using Galnetra.WebApi.Shared.Resources;

namespace Enterprise.Examples
{
	/// <summary>
	/// Galnetra.WebApi.Client: logs on to a running Web API (the stand-in in stubs/GalnetraWebApi), reads
	/// units and models, adds a model with an option, updates the model, and prints what the server
	/// then holds. Args: webapi rootUri [company user password].
	/// </summary>
	public static class WebApiExample
	{
		public static int Run(string[] args)
		{
			if (args.Length < 2 || args.Length == 3 || args.Length == 4)
			{
				Console.WriteLine("usage: webapi http://127.0.0.1:5080/ [company user password]");
				return 1;
			}
			try
			{
				return Show(args[1].EndsWith("/") ? args[1] : args[1] + "/", args);
			}
			catch (Exception e)
			{
				// A refused logon, or no server at the address.
				Console.Error.WriteLine(e.GetBaseException().Message);
				return 1;
			}
		}

		private static int Show(string root, string[] args)
		{
			var client = new ClientManager(new HttpClient(), root);
			Console.WriteLine("Server version " + client.VersionClient.Get().Version);
			client.Logon(args.Length > 4 ? int.Parse(args[2]) : 1, args.Length > 4 ? args[3] : "estimator", args.Length > 4 ? args[4] : "takeoff");
			Console.WriteLine("Logged on; units: " + string.Join(", ", client.UnitsClient.Get().Data.Select(u => u.Unit)));
			Console.WriteLine("Models before: " + client.ModelsClient.Get().TotalCount);

			var model = client.ModelsClient.Post(new ModelResource { Name = "CEDAR-" + DateTime.Now.ToString("HHmmss"), Description = "Cedar ranch", Size = 1850 });
			model.Size = 1920;
			client.ModelsClient.Put(model);
			client.OptionsClient.Post(new OptionResource { Code = "GAR3", Description = "Third garage bay", ModelId = model.Id, Unit = "EA" });

			Console.WriteLine("The server now holds:");
			foreach (var m in client.ModelsClient.Get().Data)
			{
				Console.WriteLine($"  model {m.Id} {m.Name} '{m.Description}' size {m.Size}");
				foreach (var o in client.ModelsClient.GetOptionsForModel(m.Id).Data)
					Console.WriteLine($"    option {o.Id} {o.Code} '{o.Description}', ETag {client.OptionsClient.GetETagForOption(o.Id).ETagValue}");
			}
			return 0;
		}
	}
}
