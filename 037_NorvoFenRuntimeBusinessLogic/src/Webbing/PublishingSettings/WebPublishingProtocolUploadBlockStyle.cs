namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>
/// How the files of a publishing go to the server: one after the other, each overwriting the one
/// on the server (the default; the callers name it in several ways), in blocks of about the same
/// size, or the whole output folder as one copy job.
/// </summary>
public enum WebPublishingProtocolUploadBlockStyle
{
    Default = 0,
    Overwriting = Default,
    Normal = Default,
    None = Default,
    NoneBlock = Default,
    Flat = Default,
    OneByOnePerFile = Default,

    /// <summary>The files are sent in blocks of about the same size.</summary>
    UploadSizeBlockOptimized = 1,

    /// <summary>The whole output folder is sent as one copy job instead of a job per file.</summary>
    WholeProjectFolder = 2,
    DoUploadInOneChunk = WholeProjectFolder,
}
