/*
 * Edits the name and description of the file asset held by the owning form. Initialize must come
 * before either fill method, because both read the asset through the stored owner. Loading copies
 * the values into the two text boxes, and saving writes them back trimmed.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using DevExpress.Utils.Layout;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Assets.Files.Edit;

/// <summary>
///     Basis-Content-Control um Datei-Eigenschaften zu editieren.
/// </summary>
public partial class EditFileNameContentControl : DevExpressXtraUserControlBase
{
    /// <summary>
    /// Stays null until Initialize runs, so calling a fill method earlier throws a
    /// NullReferenceException.
    /// </summary>
    private EditFilePropertiesForm _owner = null!;

    public EditFileNameContentControl()
    {
        InitializeComponent();

        // Grid settings are read only at runtime, not in the designer.
        if (!DesignModeHelper.IsDesignMode) {
            myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
        }
    }

    /// <summary>
    ///     Initialisierung.
    /// </summary>
    /// <param name="owner">Eltern-Control.</param>
    public void Initialize(EditFilePropertiesForm owner)
    {
        _owner = owner;
    }

    /// <summary>
    ///     Controls upgedatet.
    /// </summary>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // The base update runs only when the information permits it for this control's
        // UuiController.
        if (information.CanDoUpdateUI(UuiController)) {
            base.DoUpdateUI(information);
        }
    }

    /// <summary>
    ///     Fülle das Item mit Control-Daten.
    /// </summary>
    public override void FillItemToControls()
    {
        base.FillItemToControls();

        nameTextBox.Text = _owner.FileAsset.Name;
        descriptionTextBox.Text = _owner.FileAsset.Description;
    }

    /// <summary>
    ///     Fülle die Control mit Item-Daten.
    /// </summary>
    public override void FillControlsToItem()
    {
        base.FillControlsToItem();

        // Trimming stores "  report.pdf " as "report.pdf", and whitespace-only input becomes an
        // empty string.
        _owner.FileAsset.Name = nameTextBox.Text.Trim();
        _owner.FileAsset.Description = descriptionTextBox.Text.Trim();
    }

    /// <summary>
    ///     Focus setzen.
    /// </summary>
    public void NotifyShown()
    {
        nameTextBox.Focus();
    }
}
