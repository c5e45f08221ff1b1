using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Galnetra.Common.Lib.LanguageTranslation;
using Xunit;

namespace Enterprise.Tests.GalnetraCommonLib
{
	/// <summary>
	/// The translator posts to its page through the web proxy setting (what http_proxy sets),
	/// here a page served on 127.0.0.1 that answers with the text upper-cased in the result box.
	/// </summary>
	public class TranslatorTests
	{
		/// <summary>Serves one proxied request and returns its request line and form body.</summary>
		static Task<string> ServePage(TcpListener listener, bool withResultBox) => Task.Run(() =>
		{
			using (TcpClient client = listener.AcceptTcpClient())
			{
				var reader = new StreamReader(client.GetStream());
				string requestLine = reader.ReadLine(), line;
				int length = 0;
				while ((line = reader.ReadLine()) != "")
					if (line.StartsWith("Content-Length:")) length = int.Parse(line.Substring(15));
				var body = new char[length];
				reader.ReadBlock(body, 0, length);
				string form = new string(body);
				string text = Uri.UnescapeDataString(form.Split('&').First(p => p.StartsWith("text=")).Substring(5));
				string page = withResultBox
					? "<html><div dir=ltr align=left><div id=result_box dir=\"ltr\"><span>" + text.ToUpperInvariant() + "</span></div></div></html>"
					: "<html>busy</html>";
				byte[] bytes = Encoding.UTF8.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/html\r\nConnection: close\r\nContent-Length: " + Encoding.UTF8.GetByteCount(page) + "\r\n\r\n" + page);
				client.GetStream().Write(bytes, 0, bytes.Length);
				return requestLine + "\n" + form;
			}
		});

		static string Translate(bool withResultBox, out string request)
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Task<string> served = ServePage(listener, withResultBox);
			string translation = (string)CommonLibHost.Run(null, () =>
			{
				WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + CommonLibHost.Get<int>("port") + "/");
				CommonLibHost.Result(new GoogleLanguageTranslator(GoogleLanguageTranslator.Mode.GermanToEnglish).translate("stufe drei"));
			}, "port", ((IPEndPoint)listener.LocalEndpoint).Port);
			request = served.Result;
			listener.Stop();
			return translation;
		}

		[Fact]
		public void TranslationIsReadFromTheResultBoxOfThePostedPage()
		{
			Assert.Equal("STUFE DREI", Translate(true, out string request));
			string[] lines = request.Split('\n');
			Assert.Equal("POST http://translate.google.com/translate_t HTTP/1.1", lines[0]);
			Assert.Equal(new[] { "hl=en", "ie=UTF8", "oe=UTF8", "submit=Translate", "langpair=de|en", "text=stufe%20drei" }, lines[1].Split('&'));
		}

		[Fact]
		public void APageWithoutTheResultBoxGivesNoTranslation()
		{
			Assert.Equal("", Translate(false, out _));
		}
	}
}
