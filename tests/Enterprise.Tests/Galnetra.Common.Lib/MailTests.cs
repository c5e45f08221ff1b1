using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Galnetra.Common.Datatypes;
using Galnetra.Common.Lib.Mail;
using Xunit;
using EnterpriseSettings = Galnetra.Common.Lib.Settings.Enterprises.Enterprise;

namespace Enterprise.Tests.GalnetraCommonLib
{
	/// <summary>Mail sent with the enterprise SMTP settings to an SMTP receiver on 127.0.0.1.</summary>
	public class MailTests
	{
		/// <summary>Accepts the given number of SMTP sessions and returns the DATA of each.</summary>
		static Task<string[]> Receive(TcpListener listener, int messages) => Task.Run(() =>
		{
			var received = new string[messages];
			for (int i = 0; i < messages; i++)
				using (TcpClient client = listener.AcceptTcpClient())
				{
					var reader = new StreamReader(client.GetStream());
					var writer = new StreamWriter(client.GetStream()) { NewLine = "\r\n", AutoFlush = true };
					var data = new StringBuilder();
					writer.WriteLine("220 localhost");
					for (string line; (line = reader.ReadLine()) != null && !line.StartsWith("QUIT");)
						if (line == "DATA") { writer.WriteLine("354 end with ."); while ((line = reader.ReadLine()) != ".") data.AppendLine(line); writer.WriteLine("250 queued"); }
						else writer.WriteLine("250 ok");
					writer.WriteLine("221 bye");
					received[i] = data.ToString();
				}
			return received;
		});

		[Fact]
		public void MailGoesOutWithTheEnterpriseSmtpSettings()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Task<string[]> inbox = Receive(listener, 1);
			string config = EnterpriseConfigTests.Config(
				"<clientCredentials clientID=\"C-1\" clientPassword=\"" + Galnetra.Common.Lib.Encryption.StringEncryption.Encrypt("pw") + "\" />",
				"<add key=\"SMTPServer\" value=\"127.0.0.1\" /><add key=\"SMTPPort\" value=\"" + port + "\" />" +
				"<add key=\"SMTPTLSEncryption\" value=\"False\" /><add key=\"SMTPAuthentication\" value=\"False\" />" +
				"<add key=\"SMTPUsername\" value=\"\" /><add key=\"SMTPPassword\" value=\"\" />" +
				"<add key=\"SMTPFromAddress\" value=\"orders@builder.test\" /><add key=\"SMTPFromName\" value=\"Orders\" />");

			CommonLibHost.Run(config, () =>
			{
				SMTPData smtp = new EnterpriseSettings().GetEnterpriseSMTPSettings();
				var mail = new SmtpMailClient(smtp) { Subject = "PO 1001", Body = "Issued<br>today" };
				mail.Recipients.Add("site@builder.test");
				mail.Send(smtp.DefaultFromAddress, smtp.DefaultFromName);
			});
			listener.Stop();

			string message = Assert.Single(inbox.Result);
			Assert.Contains("From: \"Orders\" <orders@builder.test>", message);
			Assert.Contains("To: site@builder.test", message);
			Assert.Contains("Subject: PO 1001", message);
			Assert.Contains("text/html", message);
			Assert.Contains("Issued<br>today", message);
		}

		[Fact]
		public void ASecondMessageCarriesNoAttachmentOfTheFirst()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Task<string[]> inbox = Receive(listener, 2);
			var mail = new SmtpMailClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, false);
			Assert.Throws<Exception>(() => mail.Send("a@builder.test", "A"));

			mail.Recipients.Add("one@builder.test");
			mail.Body = "first";
			mail.AddAttachment(new Attachment(new MemoryStream(Encoding.ASCII.GetBytes("takeoff")), "takeoff.txt"));
			mail.Send("a@builder.test", "A");
			Assert.Empty(mail.Attachments);
			mail.Recipients.Add("two@builder.test");
			mail.Body = "second";
			mail.Send("a@builder.test", "A");
			listener.Stop();

			Assert.Contains("filename=takeoff.txt", inbox.Result[0]);
			Assert.Contains("To: two@builder.test", inbox.Result[1]);
			Assert.DoesNotContain("takeoff.txt", inbox.Result[1]);
		}
	}
}
