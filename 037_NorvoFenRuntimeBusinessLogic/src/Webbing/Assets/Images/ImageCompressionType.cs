namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>How an image asset's working copy is compressed for the output ([Asset].[Compression]).</summary>
public enum ImageCompressionType
{
    None = 0,
    Ignore = 1,
    Jpeg = 2,
}
