namespace NorvoFen.Main.MainMaui.ContentOperations.Container.Paste;

/// <summary>
/// Extension methods for add operations (delta update, paste, clone) container, paragraph, or column.
/// </summary>
internal static class ContainerAddInformationExtensions
{
    /// <summary>
    /// Checks whether the source container of the add operation  is on the same page as the target container.
    /// </summary>
    /// <param name="information">Add operation information to check.</param>
    public static bool IsOnSamePage(this ContainerAddInformation information)
    {
        // The source page comes from the first set reference: container, then paragraph, then
        // column.
        var pageID = information.Container?.Page?.ID ?? information.Paragraph?.Page?.ID ?? information.Column?.Page?.ID;
        // If no source is set and Page is null, both sides are null and the result is true.
        return pageID == information.Page?.ID;
    }
}
