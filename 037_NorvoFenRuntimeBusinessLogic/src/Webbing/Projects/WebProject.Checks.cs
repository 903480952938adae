namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public partial class WebProject
{
    /// <summary>Throws when the project's database is not open (no project loaded).</summary>
    public void CheckThrowHasDataQuerier()
    {
        if (!HasDataQuerier) throw new InvalidOperationException("Das Webprojekt ist nicht geladen (keine Datenbank geöffnet).");
    }
}
