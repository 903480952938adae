namespace NorvoFen.RuntimeBase.Components
{
    /// <summary>
    /// Shows the full text of a read-only description (of a setting, a field) to the user.
    /// </summary>
    public interface IReadOnlyDescriptionDisplayer
    {
        void ShowDescriptionMessageBox(string description, string title);
    }
}
