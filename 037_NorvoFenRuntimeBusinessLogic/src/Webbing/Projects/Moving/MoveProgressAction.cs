namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;

/// <summary>Receives the messages of a project move as it goes.</summary>
public delegate void MoveProgressAction(string message);
