namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>What a file of the output comes from.</summary>
public enum FileOperationOriginalType
{
    Unknown,
    None,
    Page,
    Template,
    Image,
    File,
    Media,
    PublishAssets,
    WidgetCfg,
    WidgetTs,
}
