namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;

/// <summary>Receives the progress of a website import.</summary>
public delegate void ImportProgressAction(ImportNotifyInfo info);
