namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;

/// <summary>
/// Where a notification for the inline editing script goes instead of the preview's page (e.g. to an HTML
/// editor component that asked for it): the script method's name and its parameter as JSON.
/// </summary>
public delegate Task AlternativeNotifyInlineEditingScriptDelegate(string methodName, string jsonParameter);
