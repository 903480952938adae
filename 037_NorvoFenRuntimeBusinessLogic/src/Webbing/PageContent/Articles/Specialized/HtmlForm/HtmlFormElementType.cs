namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;

/// <summary>The kinds of fields of a form article; the second names are the older editor's for the same kinds.</summary>
public enum HtmlFormElementType
{
    TextBox = 0,
    TextSingleLine = TextBox,

    TextArea = 1,
    TextMultiLine = TextArea,

    /// <summary>A drop-down or list box; the choices are the lines of <see cref="HtmlFormElementModel.Value"/>.</summary>
    ListBox = 2,
    List = ListBox,

    RadioButtons = 3,
    RadioButton = RadioButtons,

    Checkboxes = 4,
    MultiCheckBox = Checkboxes,

    HiddenText = 5,
    Hidden = HiddenText,

    /// <summary>A text between the fields (its HTML in <see cref="HtmlFormElementModel.Value"/>), no input.</summary>
    Description = 6,
    Text = Description,

    /// <summary>A line between the fields, no input.</summary>
    Divider = 7,
    Separator = Divider,

    File = 8,
    FileUpload = File,
}
