/*
 * Payload that ShowRenderingError posts, pairing the page that failed with its exception.
 */
using System;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;

public sealed class PreviewShowRenderingErrorModel
{
    public WebPage? Page { get; init; }
    public Exception? Exception { get; init; }
}
