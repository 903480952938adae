namespace NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models
{
	/// <summary>
	/// The <see cref="MessageBaseModel.Message"/> values of the messages that the WinForms side sends
	/// to the main Blazor page (MainIndex); each value is its own name.
	/// </summary>
	public static class MessageFromWinFormsConstants
	{
		public const string LoadProject = nameof(LoadProject);
		public const string CloseProject = nameof(CloseProject);
		public const string MainFormClosing = nameof(MainFormClosing);
		public const string PageTreeRefreshNodeData = nameof(PageTreeRefreshNodeData);
		public const string GotoInPagesTree = nameof(GotoInPagesTree);
		public const string PreviewShowFile = nameof(PreviewShowFile);
		public const string PreviewShowRenderingError = nameof(PreviewShowRenderingError);
		public const string PreviewCheckDoUpdatePreview = nameof(PreviewCheckDoUpdatePreview);
		public const string PreviewCheckSyncPageTree = nameof(PreviewCheckSyncPageTree);
		public const string PreviewJsPostMessageToInnerIFrame = nameof(PreviewJsPostMessageToInnerIFrame);
	}

}
