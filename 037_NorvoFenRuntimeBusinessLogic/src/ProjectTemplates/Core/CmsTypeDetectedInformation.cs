namespace NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

/// <summary>Handed to <see cref="WebProjectImportInformation.CmsTypeDetected"/>: the CMS the source website was recognised as.</summary>
public sealed class CmsTypeDetectedInformation
{
    public CmsTypeDetectedInformation(string? cmsType)
    {
        CmsType = cmsType;
    }

    public string? CmsType { get; }
}
