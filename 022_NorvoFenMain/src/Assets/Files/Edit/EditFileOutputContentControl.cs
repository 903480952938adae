/*
 * Edits the owner form's file asset: its output file name and an optional alternative output
 * folder. Initialize must run before the fill methods or the Leave handler, since they all read
 * _owner.FileAsset. InitiallyFillLists offers folder names already entered in the project, and
 * DoUpdateUI enables the folder box only while the check box is checked. The owner's _isDuringFill
 * flag is shared state that suppresses the name handler during fills.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

namespace NorvoFen.Main.Assets.Files.Edit;

public partial class EditFileOutputContentControl : DevExpressXtraUserControlBase
{
    /// <summary>
    /// Null until Initialize is called.
    /// </summary>
    private EditFilePropertiesForm _owner;

    public EditFileOutputContentControl()
    {
        InitializeComponent();

        if (!DesignModeHelper.IsDesignMode)
        {
            myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
        }
    }

    public void Initialize(EditFilePropertiesForm owner)
    {
        _owner = owner;
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);

            // CheckedChanged calls PerformUpdateUI, so this line re-runs on each toggle.
            alternativeFolderComboBox.Enabled = alternativeLocationCheckBox.Checked;
        }
    }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();

        IEnumerable<string>? folders = MainHost.Instance.Project.AssetManager.GetDistinctEnteredFileFolderNames();
        // Clearing first keeps repeated calls from duplicating entries; a null result leaves the
        // list empty.
        alternativeFolderComboBox.Properties.Items.Clear();
        if (folders != null)
        {
            foreach (string folderName in folders)
            {
                alternativeFolderComboBox.Properties.Items.Add(folderName);
            }
        }
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();

        outputFileNameTextBox.Text = _owner.FileAsset.VisualOutputFileName;

        // The box is checked exactly when a non-empty folder is stored.
        alternativeLocationCheckBox.Checked = !string.IsNullOrEmpty(_owner.FileAsset.AlternativeVirtualRelativeOutputFolder);

        alternativeFolderComboBox.Text = _owner.FileAsset.AlternativeVirtualRelativeOutputFolder;
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();

        // Reformat/unique destination based on current text before applying
        OutputFileNameTextBox_Leave(null, null);

        // The Leave call returns early during a fill, so this line stores the trimmed text even
        // then.
        _owner.FileAsset.VisualOutputFileName = outputFileNameTextBox.Text.Trim();

        // An unchecked box or a whitespace-only folder both store null.
        if (alternativeLocationCheckBox.Checked && !string.IsNullOrWhiteSpace(alternativeFolderComboBox.Text))
        {
            _owner.FileAsset.AlternativeVirtualRelativeOutputFolder = alternativeFolderComboBox.Text.Trim();
        }
        else
        {
            _owner.FileAsset.AlternativeVirtualRelativeOutputFolder = null;
        }
    }

    private void alternativeLocationCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void OutputFileNameTextBox_Leave(object sender, EventArgs e)
    {
        if (_owner._isDuringFill)
        {
            return;
        }

        // The unique-name lookup replaces the typed text, and the asset gets it before the box
        // does.
        _owner.FileAsset.VisualOutputFileName = new WebFileAssetController(_owner.FileAsset).LookupUniqueDestinationFileName(outputFileNameTextBox.Text.Trim());

        // The flag is raised while the box is rewritten, so that change is treated as part of a
        // fill.
        _owner._isDuringFill = true;

        outputFileNameTextBox.Text = _owner.FileAsset.VisualOutputFileName;

        _owner._isDuringFill = false;

        // The owner is notified only after both the asset and the box hold the new name.
        _owner.NotifyOutputFileNameChanged();
    }
}
