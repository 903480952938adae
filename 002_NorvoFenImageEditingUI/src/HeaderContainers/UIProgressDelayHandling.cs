/*
 * Declares two parameterless void callback delegates, for background work and its foreground
 * completion.
 */
namespace NorvoFen.ImageEditing.UI.HeaderContainers;


public delegate void UIProgressDelayWorkerInBackgroundThreadDelegate();

public delegate void UIProgressDelayFinishedInForegroundThreadDelegate();
