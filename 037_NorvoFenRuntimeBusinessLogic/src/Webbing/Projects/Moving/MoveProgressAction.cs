namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;

/// <summary>Receives the steps of a <see cref="ProjectMover"/> as texts for the user.</summary>
public delegate void MoveProgressAction(string message);
