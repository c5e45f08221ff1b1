using System;

namespace Enterprise.Examples
{
	/// <summary>
	/// One short example per library that the Material Manager does not reach; the first argument names it.
	/// Run: mono examples/Enterprise.Examples/bin/Release/net48/Enterprise.Examples.exe &lt;verb&gt; [args]
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string verb = args.Length > 0 ? args[0].ToLowerInvariant() : "";
			switch (verb)
			{
				case "geometry":
					return GeometryExample.Run(args);
				case "io":
					return IOExample.Run(args);
				case "common":
					return CommonLibExample.Run(args);
				case "webapi":
					return WebApiExample.Run(args);
				case "optimizer":
					return OptimizerExample.Run(args);
				default:
					Console.WriteLine("usage: Enterprise.Examples <verb> [args]");
					return 1;
			}
		}
	}
}
