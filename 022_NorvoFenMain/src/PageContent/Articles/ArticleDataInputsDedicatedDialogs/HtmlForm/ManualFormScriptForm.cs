using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm;

/// <summary>
/// Dialog for entering an external HTML form script URL.
/// </summary>
public partial class ManualFormScriptForm : DevExpressXtraFormBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ManualFormScriptForm" /> class.
    /// </summary>
    public ManualFormScriptForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Gets or sets the entered URL text.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Url
    {
        // Trimmed on read so that a value of only spaces counts as empty and surrounding
        // whitespace never reaches the caller; the setter stores the raw value.
        get => urlTextEdit.Text.Trim();
        set => urlTextEdit.Text = value;
    }

    /// <summary>
    /// Updates UI state whenever validation-relevant values change.
    /// </summary>
    /// <param name="information">The update information.</param>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (!information.CanDoUpdateUI(UuiController)) { return; }

        base.DoUpdateUI(information);
        // OK stays disabled until the trimmed text is non-empty and passes
        // ProducerUrlHelper.IsValidUrl, so pressing Enter through AcceptButton cannot close with
        // an invalid URL.
        this.buttonOK.Enabled = !string.IsNullOrEmpty(Url) &&
                                ProducerUrlHelper.IsValidUrl(Url);
    }

    /// <summary>
    /// Reacts to text changes and refreshes UI validation state.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void urlTextEdit_EditValueChanged(object sender, System.EventArgs e)
    {
        // Every edit goes through the update cycle, so the OK state follows the text as it is
        // typed.
        PerformUpdateUI();
    }
}
