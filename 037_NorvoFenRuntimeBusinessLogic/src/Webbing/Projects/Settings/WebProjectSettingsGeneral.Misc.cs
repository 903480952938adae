using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>
/// The general settings of the output's text files (compression, encoding), of the editor and
/// the project's working folders.
/// </summary>
public sealed partial class WebProjectSettingsGeneral
{
    public const string TempFolderName = @"temp";

    /// <summary>The link to the maker's website in the footer of the built pages.</summary>
    public bool NorvoFenFooterLinkVisible { get; set; } = true;

    /// <summary>Article texts (HTML) are cleaned up when they are stored.</summary>
    public bool CleanupArticleTextsHtml { get; set; } = true;

    public bool CompressCssFiles { get; set; }

    public bool CompressJavaScriptFiles { get; set; }

    public bool CompressCssInline { get; set; }

    public bool CompressJavaScriptInline { get; set; }

    public bool CompressHtmlFiles { get; set; }

    /// <summary>The name of the encoding of the written text files as the user set it (UTF-8 when none is set).</summary>
    public string? RawWrittenTextFileEncoding { get; set; }

    /// <summary>The encoding of the written text files (<see cref="RawWrittenTextFileEncoding"/>, else UTF-8).</summary>
    public System.Text.Encoding WrittenTextFileEncoding
    {
        get
        {
            var encoding = string.IsNullOrWhiteSpace(RawWrittenTextFileEncoding)
                ? System.Text.Encoding.UTF8
                : System.Text.Encoding.GetEncoding(RawWrittenTextFileEncoding!.Trim());
            return encoding is System.Text.UTF8Encoding && !WriteTextFilesWithBomIfApplicable
                ? new System.Text.UTF8Encoding(false)
                : encoding;
        }
    }

    /// <summary>A UTF encoding writes its byte order mark at the beginning of each text file.</summary>
    public bool WriteTextFilesWithBomIfApplicable { get; set; }

    /// <summary>The attribute lists show the attributes a page inherits from its parents and the global ones.</summary>
    public bool ShowInheritedAttributes { get; set; } = true;

    /// <summary>The user may choose another layout for the project.</summary>
    public bool AllowChangingOfLayout { get; set; } = true;

    /// <summary>The folder of the project's data (content/), beside which the output folder lies.</summary>
    public DirectoryInfo WebFolder =>
        new(Path.Combine(
            WebProject.BaseFolderPath?.FullName ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen."),
            Database.ProjectDatabaseInformationSqlCe.DatabaseFolderName));

    /// <summary>The project's folder for temporary files (temp/ in the project folder, made on first use).</summary>
    public DirectoryInfo? TempFolder
    {
        get
        {
            if (WebProject.BaseFolderPath == null) return null;
            var folder = new DirectoryInfo(Path.Combine(WebProject.BaseFolderPath.FullName, TempFolderName));
            if (!folder.Exists) folder.Create();
            return folder;
        }
    }

    /// <summary>The file assets of the project (media/files in the project folder).</summary>
    public DirectoryInfo? MediaFilesFolder => WebProject.BaseFolderPath == null ? null : WebProject.AssetManager.FilesFolder;

    /// <summary>Writes the Active Directory import configurations (with the other general settings).</summary>
    public void StoreActiveDirectoryImportConfigurations() => Store();

    private void ReadMisc(IPersistentPairStorage storage)
    {
        NorvoFenFooterLinkVisible = ReadBool(storage, nameof(NorvoFenFooterLinkVisible), true);
        CleanupArticleTextsHtml = ReadBool(storage, nameof(CleanupArticleTextsHtml), true);
        CompressCssFiles = ReadBool(storage, nameof(CompressCssFiles), false);
        CompressJavaScriptFiles = ReadBool(storage, nameof(CompressJavaScriptFiles), false);
        CompressCssInline = ReadBool(storage, nameof(CompressCssInline), false);
        CompressJavaScriptInline = ReadBool(storage, nameof(CompressJavaScriptInline), false);
        CompressHtmlFiles = ReadBool(storage, nameof(CompressHtmlFiles), false);
        RawWrittenTextFileEncoding = ReadString(storage, nameof(RawWrittenTextFileEncoding), DefaultRawWrittenTextFileEncoding);
        WriteTextFilesWithBomIfApplicable = ReadBool(storage, nameof(WriteTextFilesWithBomIfApplicable), false);
        ShowInheritedAttributes = ReadBool(storage, nameof(ShowInheritedAttributes), true);
        AllowChangingOfLayout = ReadBool(storage, nameof(AllowChangingOfLayout), true);
    }

    private void WriteMisc(IPersistentPairStorage storage)
    {
        storage.PersistValue(nameof(NorvoFenFooterLinkVisible), NorvoFenFooterLinkVisible);
        storage.PersistValue(nameof(CleanupArticleTextsHtml), CleanupArticleTextsHtml);
        storage.PersistValue(nameof(CompressCssFiles), CompressCssFiles);
        storage.PersistValue(nameof(CompressJavaScriptFiles), CompressJavaScriptFiles);
        storage.PersistValue(nameof(CompressCssInline), CompressCssInline);
        storage.PersistValue(nameof(CompressJavaScriptInline), CompressJavaScriptInline);
        storage.PersistValue(nameof(CompressHtmlFiles), CompressHtmlFiles);
        storage.PersistValue(nameof(RawWrittenTextFileEncoding), RawWrittenTextFileEncoding);
        storage.PersistValue(nameof(WriteTextFilesWithBomIfApplicable), WriteTextFilesWithBomIfApplicable);
        storage.PersistValue(nameof(ShowInheritedAttributes), ShowInheritedAttributes);
        storage.PersistValue(nameof(AllowChangingOfLayout), AllowChangingOfLayout);
    }
}
