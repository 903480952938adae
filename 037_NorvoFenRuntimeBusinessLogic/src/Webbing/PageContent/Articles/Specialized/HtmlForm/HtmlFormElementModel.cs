namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;

/// <summary>One field of a form article.</summary>
public class HtmlFormElementModel
{
    /// <summary>Unique among the fields of the form; given when the fields are stored (<see cref="HtmlFormController.PutModelsToArticle"/>).</summary>
    public long ID { get; set; }

    public HtmlFormElementType Type { get; set; }

    /// <summary>The label of the field.</summary>
    public string? Name { get; set; }

    /// <summary>The choices of a list (one per line), the text of a description, else the field's value.</summary>
    public string? Value { get; set; }

    public string? DefaultValue { get; set; }

    public bool IsRequired { get; set; }

    /// <summary>Several lines of a text field; several choices of a list.</summary>
    public bool IsMultiLine { get; set; }

    /// <summary>The HTML5 input type of a text field (text, email, tel ...).</summary>
    public string? InputType { get; set; }

    /// <summary>Extra HTML attributes of the input.</summary>
    public string? Attributes { get; set; }

    /// <summary>Free data of the field as the inline editing of the preview stores it.</summary>
    public string? Data { get; set; }

    /// <summary>The maximum length of a text or list field (0: none), the number of rows of a text area.</summary>
    public int Height { get; set; }

    public int Width { get; set; }

    public HtmlFormElementModel Clone() => (HtmlFormElementModel)MemberwiseClone();

    public override string ToString() => $"{Type}: {Name}";
}
