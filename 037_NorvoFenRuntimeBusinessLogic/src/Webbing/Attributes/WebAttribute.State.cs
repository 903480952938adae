namespace NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

public partial class WebAttribute
{
    /// <summary>True as long as the attribute was never stored.</summary>
    public bool IsEmpty => IsNew;
}
