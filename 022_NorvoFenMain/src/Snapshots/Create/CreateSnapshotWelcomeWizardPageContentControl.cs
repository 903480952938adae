/*
 * Serves as the description page of the snapshot-creation wizard. Edits to the description box and
 * calls to CanNext both trigger a UI refresh, Start moves keyboard focus into the box, and
 * FillInfos copies the entered text into the wizard's SnapshotInformation.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Snapshots.Create;

public partial class CreateSnapshotWelcomeWizardPageContentControl :
    DevExpressXtraUserControlBase
{
    public CreateSnapshotWelcomeWizardPageContentControl()
    {
        InitializeComponent();

        if (DesignModeHelper.IsDesignMode)
        {
            return;
        }
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // The base refresh runs only when the update information permits it for this control's
        // UuiController.
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
        }
    }

    public bool CanNext()
    {
        // Refreshes the UI first, then always allows moving on, since the description is optional.
        PerformUpdateUI(null);

        return true;
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();
    }

    public void Start()
    {
        descriptionTextBox.Focus();
        descriptionTextBox.Select();
    }

    private void descriptionTextBox_EditValueChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

    internal void FillInfos(CreateSnapshotWizardForm.SnapshotInformation ei)
    {
        // Trimming stores "  Backup " as "Backup"; a blank entry becomes an empty string.
        ei.Description = descriptionTextBox.Text.Trim();
    }

    private void extendedHtmlLabel1_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
    {
        // The help link's target is passed on, with both other arguments null.
        FieldCreationImplHtmlAnnotation.CheckHandleSpecialLink(
            e.Link, null, null);
    }
}
