namespace NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;

/// <summary>
/// The notice that the freeware version puts on each built page, as the backend hands it out:
/// a link with one of the texts to one of the addresses. <see cref="AnchorTemplate"/> is the link's
/// markup with <c>{0}</c> for the address, <c>{1}</c> for the text and <c>{2}</c> for the rel
/// attribute's value; without it a plain link is written.
/// </summary>
public sealed class FetchedVersionNotice
{
    public string? AnchorTemplate { get; set; }

    public AnchorText[]? AnchorTexts { get; set; }

    public LinkDestination[]? LinkDestinations { get; set; }
}
