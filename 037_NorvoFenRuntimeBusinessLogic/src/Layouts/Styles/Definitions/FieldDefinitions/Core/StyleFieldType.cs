namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

/// <summary>The kinds of fields an article style declares (widget.json "fields": "type").</summary>
public enum StyleFieldType
{
    [StyleFieldTypeInformation("Textfeld (einzeilig)", IsUsableInAttributes = true)]
    TextBoxSingleLine,
    [StyleFieldTypeInformation("Textfeld (mehrzeilig)", IsUsableInAttributes = true)]
    TextBoxMultiLine,
    [StyleFieldTypeInformation("HTML-Editor", IsUsableInAttributes = true)]
    HtmlWysiwygEditor,
    [StyleFieldTypeInformation("HTML-Quelltext-Editor", IsUsableInAttributes = true)]
    HtmlSourceCodeEditor,
    [StyleFieldTypeInformation("Bildauswahl", IsUsableInAttributes = true)]
    ImageSelect,
    [StyleFieldTypeInformation("Bildauswahl (erweitert)")]
    ImageSelectExtended,
    [StyleFieldTypeInformation("Dateiauswahl", IsUsableInAttributes = true)]
    FileSelect,
    [StyleFieldTypeInformation("Link-Auswahl", IsUsableInAttributes = true)]
    UrlSelect,
    [StyleFieldTypeInformation("Kontrollkästchen", IsUsableInAttributes = true)]
    CheckBox,
    [StyleFieldTypeInformation("Auswahlliste", IsUsableInAttributes = true)]
    DropDownList,
    [StyleFieldTypeInformation("Farbauswahl", IsUsableInAttributes = true)]
    ColorSelect,
    [StyleFieldTypeInformation("Datum und Uhrzeit", IsUsableInAttributes = true)]
    DateTime,
    [StyleFieldTypeInformation("Beschriftung")]
    Label,
    [StyleFieldTypeInformation("Linie")]
    Line,
    [StyleFieldTypeInformation("Info-Symbol")]
    InfoIcon,
    [StyleFieldTypeInformation("Gruppe")]
    StyleGroup,
    [StyleFieldTypeInformation("Tabelle")]
    TabularData,
    [StyleFieldTypeInformation("Schlagwörter")]
    TokenEdit,
    [StyleFieldTypeInformation("Mehrfache Seitenauswahl")]
    MultiplePageSelection,
    [StyleFieldTypeInformation("Vorlagenauswahl")]
    ItemTemplateSelect,
    [StyleFieldTypeInformation("Bild")]
    PictureBox,
    [StyleFieldTypeInformation("Browser")]
    WebBrowser,
    [StyleFieldTypeInformation("Artikelübersicht")]
    WebArticleOverview,
    [StyleFieldTypeInformation("Tabellenbereich")]
    TablePanel,
    [StyleFieldTypeInformation("Abstand oben/unten")]
    Padding2Tb,
    [StyleFieldTypeInformation("Abstand (vier Seiten)")]
    Padding4,
    [StyleFieldTypeInformation("Ausrichtung")]
    FlexboxAlign,
    [StyleFieldTypeInformation("Farbverlauf")]
    CssGradientSelect,
    [StyleFieldTypeInformation("Hintergrundbild (einfach)")]
    CssBackgroundImageSelectSimple,
    [StyleFieldTypeInformation("Zahl", IsUsableInAttributes = true)]
    SingleLineUpDown,
    [StyleFieldTypeInformation("Bildalbum-Auswahl")]
    ImageCategorySelect,
    [StyleFieldTypeInformation("Link")]
    LinkLabel,
    [StyleFieldTypeInformation("HTML-Anmerkung")]
    HtmlAnnotation,
    [StyleFieldTypeInformation("Artikelauswahl")]
    ArticleSelect,
    [StyleFieldTypeInformation("Schriftart", IsUsableInAttributes = true)]
    FontFamily,
    [StyleFieldTypeInformation("Schriftgröße", IsUsableInAttributes = true)]
    FontSize,
    [StyleFieldTypeInformation("Spaltenbreiten")]
    ColumnWidths,
    [StyleFieldTypeInformation("Hintergrundbild")]
    CssBackgroundImageSelect,
    [StyleFieldTypeInformation("Überschrift")]
    SingleHeadline,
    [StyleFieldTypeInformation("Abstand links/rechts")]
    Padding2Lr,
    [StyleFieldTypeInformation("Auswahlliste (mehrfach)")]
    CheckedList,

    // The names the main program's input forms use for the kinds above (the first name of a value is the one written).
    TextBox = TextBoxSingleLine,
    Textbox = TextBoxSingleLine,
    TextBoxMultiline = TextBoxMultiLine,
    MemoEdit = TextBoxMultiLine,
    HtmlEditor = HtmlWysiwygEditor,
    SyntaxColoringEditor = HtmlSourceCodeEditor,
    Checkbox = CheckBox,
    Combobox = DropDownList,
    ColorPicker = ColorSelect,
    Datetime = DateTime,
    DateTimePicker = DateTime,
    GroupControl = StyleGroup,
    TokenSelectEx = TokenEdit,
    ArticleOverview = WebArticleOverview,
    NumericUpDown = SingleLineUpDown,
    ImageAlbumSelect = ImageCategorySelect,
    ImageSelectExtendedWithAutoAlt = ImageSelectExtended,
    Link = LinkLabel,
    HtmlAnnotationWebField = HtmlAnnotation,
    FontFamilyEdit = FontFamily,
    FontFamilySelect = FontFamily,
    FontSizeEdit = FontSize,
    FontSizeSelect = FontSize,
    ColumnWidthEdit = ColumnWidths,
    SingleHeadlineEdit = SingleHeadline,
    SelectionList = CheckedList,
    CheckList = CheckedList,
    CheckedListBox = CheckedList,
    Padding2tb = Padding2Tb,
    Padding2TB = Padding2Tb,
    Padding2lr = Padding2Lr,
    Padding2LR = Padding2Lr,

    // Kinds the programs name that have no field class here (they are read as single-line text fields).
    Undefined = 1000,
    Headline,
    MainHeadline,
    Font,
    ContactField,
    Slider,
    Summary,
    VerticalSpace,
    IBAN,
    BIC,
    MetaInfo,
    UrlValidator,
    SoapCall,
    [StyleFieldTypeInformation("HTML-Editor (Browser)")]
    HtmlWysiwygEditorNative,
    ArticleLink,
    ArticleLink2,
    UNTERGEORDNETER_WEB_STYLE,
    PIPE_WEBSTYLES,
    newline,
    managedlist,
}
