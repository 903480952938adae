/*
 * Mutable state for the report dialog: flags for which parts are wrong, free-text details, a
 * contact address, error text and the current state.
 */
namespace NorvoFen.Main.Websites.UI.Importing;

public sealed class ReportImportComponentModel
{
    public bool IsMenuWrong { get; set; }
    public bool IsTextWrong { get; set; }
    public bool IsImagesWrong { get; set; }
    public bool IsOtherWrong { get; set; }
    /// <summary>
    /// The strings start empty rather than null, so bound inputs always get a non-null value.
    /// </summary>
    public string OtherDetails { get; set; } = String.Empty;
    public string EmailAddress { get; set; } = String.Empty;
    public string ErrorMessage { get; set; } = String.Empty;
    public string ErrorDetails { get; set; } = String.Empty;
    public ReportImportComponentState CurrentState { get; set; }

    public bool AdditionalInfosHandled { get; set; }
}
