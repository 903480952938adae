/*
 * Key names and message-type values shared by the parameters file and IPC messages. Keys are
 * lowercase to match the dictionary readers' lowercased lookups, while message types are compared
 * exactly as written.
 */
namespace NorvoFen.HtmlSpider.MainConsole.Shared {
	public static class ExchangeFileEntries {
		public const string ParamMessageType = "messagetype";
		public const string ParamCmsType = "cmstype";
		public const string ParamLogText = "logtext";
		public const string ParamDestinationFolderPath = "destinationfolderpath";
		public const string ParamDownloadUrl = "downloadurl";
		public const string ParamPort = "port";
		public const string ParamLogFolderLocation = "logfolderlocation";
		public const string MessageExit = "exit";
		public const string MessagePing = "ping";
		public const string MessageCmsTypeDetected = "cmsTypeDetected";
	}
}
