namespace NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models
{
	/// <summary>
	/// The message values of the notify bar and toast messages (MainShellFormNotifyBarExtensions).
	/// </summary>
	public static class NotifyBarConstants
	{
		public const string ShowNotifyBar = nameof(ShowNotifyBar);
		public const string ShowToast = nameof(ShowToast);
		public const string HideNotifyBar = nameof(HideNotifyBar);
		public const string ChangeNotifyBarText = nameof(ChangeNotifyBarText);
	}
}
