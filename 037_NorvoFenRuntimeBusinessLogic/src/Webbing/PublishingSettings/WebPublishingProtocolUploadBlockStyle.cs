namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>
/// How a publishing server takes the uploads (<see cref="WebPublishingServer"/>'s UploadBlockStyle):
/// file by file overwriting the target (the default, under the several names the settings pages use),
/// in blocks sized for the transfer, all in one chunk, or the whole project folder at once.
/// </summary>
public enum WebPublishingProtocolUploadBlockStyle
{
    Default = 0,
    Normal = Default,
    None = Default,
    NoneBlock = Default,
    Flat = Default,
    Overwriting = Default,
    OneByOnePerFile = 1,
    UploadSizeBlockOptimized = 2,
    DoUploadInOneChunk = 3,
    WholeProjectFolder = 4,
}
