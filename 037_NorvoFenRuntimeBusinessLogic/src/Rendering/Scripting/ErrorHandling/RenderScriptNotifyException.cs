namespace NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling;

/// <summary>
/// A message a layout's or widget's script gives the user to stop the build (shown as it is, without trace).
/// Its text starts with <see cref="MessagePrefix"/>, so it is also known where only the text arrived (e.g. from
/// another process).
/// </summary>
public sealed class RenderScriptNotifyException : Exception
{
    public const string MessagePrefix = @"[zp-notify] ";

    public RenderScriptNotifyException(string userMessage)
        : base(MessagePrefix + userMessage)
    {
    }

    /// <summary>The exception or one of its inner ones is such a message.</summary>
    public static bool IsRenderScriptNotifyException(Exception? exception)
    {
        for (var x = exception; x != null; x = x.InnerException)
        {
            if (x is RenderScriptNotifyException || x.Message.Contains(MessagePrefix)) return true;
        }

        return false;
    }

    /// <summary>The user's message: the text after the prefix (all of it without one).</summary>
    public static string ExtractMessage(string? message)
    {
        if (message == null) return string.Empty;
        var index = message.IndexOf(MessagePrefix, StringComparison.Ordinal);
        return (index < 0 ? message : message.Substring(index + MessagePrefix.Length)).Trim();
    }
}
