using System;
using System.IO;
using System.Text;
using NorvoFen.HtmlSpider.MainConsole.Shared;
using ZetaIpc.Runtime.Client;

namespace NorvoFen.HtmlSpider.MainConsole {
	/// <summary>
	/// Sends the spider's messages to the client library's IPC server. Every answer is read: an
	/// answer with exit=True stops the run.
	/// </summary>
	internal sealed class ClientConnection {
		private readonly IpcClient _client = new IpcClient();
		private readonly string _logFilePath;

		public ClientConnection(int port, string logFolderPath) {
			_client.Initialize(port);

			if (!string.IsNullOrEmpty(logFolderPath)) {
				Directory.CreateDirectory(logFolderPath);
				_logFilePath = Path.Combine(logFolderPath, "obrizo.log");
			}
		}

		/// <summary>
		/// Writes the text to the log file and sends it to the client as a ping.
		/// </summary>
		public void Log(string text) {
			if (_logFilePath != null) {
				File.AppendAllText(_logFilePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {text}{Environment.NewLine}");
			}

			send(new StringBuilder()
				.AddIt(ExchangeFileEntries.ParamMessageType, ExchangeFileEntries.MessagePing)
				.AddIt(ExchangeFileEntries.ParamLogText, text));
		}

		public void NotifyCmsTypeDetected(string cmsType) {
			send(new StringBuilder()
				.AddIt(ExchangeFileEntries.ParamMessageType, ExchangeFileEntries.MessageCmsTypeDetected)
				.AddIt(ExchangeFileEntries.ParamCmsType, cmsType));
		}

		private void send(StringBuilder message) {
			var answer = StringToDictionaryParser.Parse(_client.Send(message.ToString()));
			if (answer.GetBool(ExchangeFileEntries.MessageExit)) {
				throw new ClientExitRequestedException();
			}
		}
	}

	/// <summary>
	/// The client answered a message with exit=True.
	/// </summary>
	internal sealed class ClientExitRequestedException : Exception {
	}
}
