namespace NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;

/// <summary>The program's host asks its backend for the freeware notice; null when there is none.</summary>
public interface IFreewareVersionNoticeFetcher
{
    FetchedVersionNotice? Fetch();
}
