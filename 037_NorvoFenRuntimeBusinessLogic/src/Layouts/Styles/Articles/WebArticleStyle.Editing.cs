using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>
/// What the style editor and the article dialogs need of a style. widget.json keys: "orderPosition",
/// "minAppVersion", "useDialogWidth", "useDialogHeight", "dialogWidth", "dialogHeight", "dialogWidthType",
/// "dialogHeightType" (<see cref="DialogSizeType"/>), "userCanResizeDialog", "dialogLayoutMode", "showHeadlineControl",
/// "showHeadlineLabel", "headlineRequired", "showCssInputFields", "showGlobalFields", "isInlineEditingStyle",
/// "fastInserts", "fastUpdates", "fastDeletes", "metaInfo", "extended" (free JSON), "defaults" (see
/// <see cref="StyleDefaultHelper"/>). The style's icon lies beside widget.json as icon.png / icon.svg.
/// </summary>
public sealed partial class WebArticleStyle : IArticleStyleLike
{
    public const string BitmapImageFileName = @"icon.png";
    public const string SvgImageFileName = @"icon.svg";

    private JObject _defaults = new();
    private byte[]? _newBitmap, _newSvg;
    private bool _bitmapChanged, _svgChanged;
    private DateTime _loadedFileDateUtc;

    /// <summary>The widget's name (the style's name).</summary>
    public string? WidgetName => Name;

    public int OrderPosition { get; set; }

    /// <summary>The oldest program version the style works with.</summary>
    public Version? MinAppVersion { get; set; }

    public bool UseDialogWidth { get; set; }

    public bool UseDialogHeight { get; set; }

    public int DialogWidthValue { get; set; }

    public int DialogHeightValue { get; set; }

    public DialogSizeType DialogWidthType { get; set; }

    public DialogSizeType DialogHeightType { get; set; }

    public bool UserCanResizeDialog { get; set; } = true;

    public DialogLayoutMode DialogLayoutMode { get; set; }

    public bool ShowHeadlineControl { get; set; } = true;

    public bool ShowHeadlineLabel { get; set; } = true;

    public bool HeadlineRequired { get; set; }

    public bool ShowCssInputFields { get; set; } = true;

    public bool ShowGlobalFields { get; set; }

    /// <summary>The style is meant for editing on the page (inline editing).</summary>
    public bool IsExplicitInlineEditingStyle { get; set; }

    /// <summary>The preview may insert / update / delete an article of the style without rendering the page again.</summary>
    public bool FastInserts { get; set; }

    public bool FastUpdates { get; set; }

    public bool FastDeletes { get; set; }

    /// <summary>Notes of the style's maker.</summary>
    public string? PageItemMetaInfoInternalInformation { get; set; }

    /// <summary>Free settings of the style (e.g. of list styles).</summary>
    public JObject? ExtendedJson { get; set; }

    /// <summary>The defaults as JSON text; an empty text removes them, an invalid one throws.</summary>
    public string RawDefaults
    {
        get => _defaults.Count == 0 ? string.Empty : _defaults.ToString(Formatting.Indented);
        set => _defaults = string.IsNullOrWhiteSpace(value) ? new JObject() : JObject.Parse(value);
    }

    public object? GetDefault(string name) => StyleDefaultHelper.ToValue(_defaults[name]);

    public Tuple<string, string>[] GetDefaultList(string name) => StyleDefaultHelper.ToList(_defaults[name]);

    /// <summary>Where the style was found (the editors show it).</summary>
    public FolderScope GetScopeIntelligentForUIOnly(WebProject? project) => LoadedFromScope;

    /// <summary>The next free field ID of the style.</summary>
    public int NextFieldID() => GetFieldDefinitionsAllFlat().Select(f => f.ID).DefaultIfEmpty(0).Max() + 1;

    public void AddFieldDefinition(WebStyleFieldDefinitionBase field)
    {
        if (field == null) throw new ArgumentNullException(nameof(field));
        if (field.ID == 0) field.ID = NextFieldID();
        field.Parent = null;
        field.StyleLike = this;
        if (!FieldDefinitions.Contains(field)) FieldDefinitions.Add(field);
    }

    public void DeleteFieldDefinition(WebStyleFieldDefinitionBase field) => FieldDefinitions.Remove(field);

    public void DeleteAllFieldDefinitions() => FieldDefinitions.Clear();

    /// <summary>The top-level fields become those given, in that order.</summary>
    public void ChangeFieldDefinitions(IEnumerable<WebStyleFieldDefinitionBase> fields)
    {
        var list = fields.ToList();
        FieldDefinitions.Clear();
        foreach (var field in list) AddFieldDefinition(field);
    }

    /// <summary>Numbers the fields' OrderPosition in list order, in every group, and sets their parents.</summary>
    public void EnsureOrderPositions()
    {
        void number(IEnumerable<WebStyleFieldDefinitionBase> fields, WebStyleFieldDefinitionBase? parent)
        {
            var i = 0;
            foreach (var field in fields)
            {
                field.OrderPosition = i++;
                field.Parent = parent;
                field.StyleLike = this;
                if (field.ID == 0) field.ID = NextFieldID();
                number(field.GetChildren(), field);
            }
        }

        number(FieldDefinitions, null);
    }

    /// <summary>A deep copy (fields and item templates are copies too).</summary>
    public WebArticleStyle Clone()
    {
        var copy = new WebArticleStyle();
        copy.CopyFrom(this);
        return copy;
    }

    /// <summary>Takes all values, fields, item templates and defaults of the other style.</summary>
    public void CopyFrom(WebArticleStyle other)
    {
        if (other == null) throw new ArgumentNullException(nameof(other));
        foreach (var property in typeof(WebArticleStyle).GetProperties(BindingFlags.Instance | BindingFlags.Public)
                     .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
        {
            property.SetValue(this, property.GetValue(other));
        }

        ExtendedJson = (JObject?)other.ExtendedJson?.DeepClone();
        AllowedAreaNames = other.AllowedAreaNames.ToArray();
        _defaults = (JObject)other._defaults.DeepClone();
        (_newBitmap, _newSvg, _bitmapChanged, _svgChanged, _loadedFileDateUtc) =
            (other._newBitmap, other._newSvg, other._bitmapChanged, other._svgChanged, other._loadedFileDateUtc);
        FieldDefinitions.Clear();
        FieldDefinitions.AddRange(other.FieldDefinitions.Select(f =>
        {
            var copy = WebStyleFieldDefinitionBase.FromJson(f.ToJson());
            copy.ID = f.ID;
            return copy;
        }));
        ItemTemplates.Clear();
        ItemTemplates.AddRange(other.ItemTemplates.Select(t => new ItemTemplate
        {
            ArticleStyleName = t.ArticleStyleName, UIName = t.UIName, FileNameNoExt = t.FileNameNoExt,
            RequiredPageFileType = t.RequiredPageFileType, ReadFromFilePath = t.ReadFromFilePath, TextCode = t.TextCode,
        }));
        EnsureOrderPositions();
    }

    /// <summary>Reads the style again when its widget.json changed since it was read.</summary>
    public void CheckReload(LegacyInMemoryAdapterBehavior behavior = LegacyInMemoryAdapterBehavior.UseAll)
    {
        if (LoadedFromJsonFilePath == null || !File.Exists(LoadedFromJsonFilePath) ||
            File.GetLastWriteTimeUtc(LoadedFromJsonFilePath) == _loadedFileDateUtc)
        {
            return;
        }

        CopyFrom(LoadFromJsonFile(LoadedFromJsonFilePath, LoadedFromScope));
    }

    /// <summary>Deletes the style's folder; a style shipped with the program can't be deleted.</summary>
    public void Delete()
    {
        if (LoadedFromScope == FolderScope.Application)
            throw new InvalidOperationException($"Der Stil „{UINameIntelligent}“ gehört zum Programm und kann nicht gelöscht werden.");
        var folder = LoadedFromJsonFolderPath;
        if (folder != null && Directory.Exists(folder)) Directory.Delete(folder, true);
    }

    public byte[]? GetBitmapImageBytes() => _bitmapChanged ? _newBitmap : readImage(BitmapImageFileName);

    public byte[]? GetSvgImageBytes() => _svgChanged ? _newSvg : readImage(SvgImageFileName);

    /// <summary>Sets (null: removes) the icon; written with the style.</summary>
    public void SetCoreBitmapImage(byte[]? bytes) => (_newBitmap, _bitmapChanged) = (bytes, true);

    public void SetCoreSvgImage(byte[]? bytes) => (_newSvg, _svgChanged) = (bytes, true);

    private byte[]? readImage(string fileName)
    {
        var path = LoadedFromJsonFolderPath == null ? null : Path.Combine(LoadedFromJsonFolderPath, fileName);
        return path != null && File.Exists(path) ? File.ReadAllBytes(path) : null;
    }

    private void writeImage(string folder, string fileName, bool changed, byte[]? bytes)
    {
        if (!changed) return;
        var path = Path.Combine(folder, fileName);
        if (bytes == null)
        {
            if (File.Exists(path)) File.Delete(path);
        }
        else
        {
            File.WriteAllBytes(path, bytes);
        }
    }

    private void readEditing(JObject json)
    {
        OrderPosition = (int?)json["orderPosition"] ?? 0;
        MinAppVersion = Version.TryParse((string?)json["minAppVersion"], out var v) ? v : null;
        UseDialogWidth = (bool?)json["useDialogWidth"] ?? false;
        UseDialogHeight = (bool?)json["useDialogHeight"] ?? false;
        DialogWidthValue = (int?)json["dialogWidth"] ?? 0;
        DialogHeightValue = (int?)json["dialogHeight"] ?? 0;
        DialogWidthType = Enum.TryParse<DialogSizeType>((string?)json["dialogWidthType"], true, out var wt) ? wt : DialogSizeType.Absolute;
        DialogHeightType = Enum.TryParse<DialogSizeType>((string?)json["dialogHeightType"], true, out var ht) ? ht : DialogSizeType.Absolute;
        UserCanResizeDialog = (bool?)json["userCanResizeDialog"] ?? true;
        DialogLayoutMode = Enum.TryParse<DialogLayoutMode>((string?)json["dialogLayoutMode"], true, out var lm) ? lm : DialogLayoutMode.Dialog;
        ShowHeadlineControl = (bool?)json["showHeadlineControl"] ?? true;
        ShowHeadlineLabel = (bool?)json["showHeadlineLabel"] ?? true;
        HeadlineRequired = (bool?)json["headlineRequired"] ?? false;
        ShowCssInputFields = (bool?)json["showCssInputFields"] ?? true;
        ShowGlobalFields = (bool?)json["showGlobalFields"] ?? false;
        IsExplicitInlineEditingStyle = (bool?)json["isInlineEditingStyle"] ?? false;
        FastInserts = (bool?)json["fastInserts"] ?? false;
        FastUpdates = (bool?)json["fastUpdates"] ?? false;
        FastDeletes = (bool?)json["fastDeletes"] ?? false;
        PageItemMetaInfoInternalInformation = (string?)json["metaInfo"];
        ExtendedJson = json["extended"] as JObject;
        _defaults = json["defaults"] as JObject ?? new JObject();
        if (LoadedFromJsonFilePath != null && File.Exists(LoadedFromJsonFilePath))
            _loadedFileDateUtc = File.GetLastWriteTimeUtc(LoadedFromJsonFilePath);
        EnsureOrderPositions();
    }

    private void writeEditing(JObject json)
    {
        json["orderPosition"] = OrderPosition;
        json["minAppVersion"] = MinAppVersion?.ToString();
        json["useDialogWidth"] = UseDialogWidth;
        json["useDialogHeight"] = UseDialogHeight;
        json["dialogWidth"] = DialogWidthValue;
        json["dialogHeight"] = DialogHeightValue;
        json["dialogWidthType"] = DialogWidthType.ToString();
        json["dialogHeightType"] = DialogHeightType.ToString();
        json["userCanResizeDialog"] = UserCanResizeDialog;
        json["dialogLayoutMode"] = DialogLayoutMode.ToString();
        json["showHeadlineControl"] = ShowHeadlineControl;
        json["showHeadlineLabel"] = ShowHeadlineLabel;
        json["headlineRequired"] = HeadlineRequired;
        json["showCssInputFields"] = ShowCssInputFields;
        json["showGlobalFields"] = ShowGlobalFields;
        json["isInlineEditingStyle"] = IsExplicitInlineEditingStyle;
        json["fastInserts"] = FastInserts;
        json["fastUpdates"] = FastUpdates;
        json["fastDeletes"] = FastDeletes;
        json["metaInfo"] = PageItemMetaInfoInternalInformation;
        json["extended"] = ExtendedJson?.DeepClone();
        json["defaults"] = _defaults.DeepClone();
    }

    /// <summary>Writes changed icons into the folder of widget.json (called after it is written).</summary>
    private void writeImages(string folder)
    {
        writeImage(folder, BitmapImageFileName, _bitmapChanged, _newBitmap);
        writeImage(folder, SvgImageFileName, _svgChanged, _newSvg);
        _bitmapChanged = _svgChanged = false;
    }
}
