using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ExtraMenu;

namespace NorvoFen.Main.Project.Configuration;

/// <summary>
/// Edits the website's extra menu (six links beside the navigation) and the switches of the extra and the
/// language menu, through <see cref="ExtraMenuController"/>. Its static helpers fill and read the same link
/// editors in the website settings and in a project folder's settings.
/// </summary>
public class ExtraMenuEditForm : DevExpressXtraFormBase
{
    private readonly List<ExtraMenuLinkSelectButtonEdit> _linkEdits = new();
    private readonly MyCheckEdit _extraMenuVisibleCheckEdit = new();
    private readonly MyCheckEdit _showLanguageSelectionCheckEdit = new();
    private bool _wasInitialized;

    public ExtraMenuEditForm()
    {
        Text = "Zusatzmenü";
        ClientSize = new Size(420, 330);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        MaximizeBox = false;

        _extraMenuVisibleCheckEdit.Text = "Zusatzmenü anzeigen";
        _extraMenuVisibleCheckEdit.SetBounds(16, 12, 380, 22);
        _showLanguageSelectionCheckEdit.Text = "Sprachauswahl anzeigen";
        _showLanguageSelectionCheckEdit.SetBounds(16, 38, 380, 22);
        Controls.Add(_extraMenuVisibleCheckEdit);
        Controls.Add(_showLanguageSelectionCheckEdit);

        for (var i = 0; i < ExtraMenuController.SlotCount; i++)
        {
            var edit = new ExtraMenuLinkSelectButtonEdit();
            edit.SetBounds(16, 72 + i * 32, 380, 24);
            edit.Changed += (_, _) => markAsNeedRebuild();
            edit.TextChanged += (_, _) => markAsNeedRebuild();
            _linkEdits.Add(edit);
            Controls.Add(edit);
        }

        _extraMenuVisibleCheckEdit.CheckedChanged += (_, _) => markAsNeedRebuild();
        _showLanguageSelectionCheckEdit.CheckedChanged += (_, _) => markAsNeedRebuild();

        var okButton = new MySimpleButton { Text = "OK", DialogResult = DialogResult.OK };
        okButton.SetBounds(216, 290, 88, 26);
        okButton.Click += (_, _) => FillControlsToMenuItem(_linkEdits, _extraMenuVisibleCheckEdit, _showLanguageSelectionCheckEdit);
        var cancelButton = new MySimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
        cancelButton.SetBounds(308, 290, 88, 26);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }

    /// <summary>Set by the caller's settings link in the dialog (the website settings are to be opened next).</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool WantSettings { get; set; }

    /// <summary>True when something was changed after the dialog was filled.</summary>
    public bool NeedsRebuild { get; private set; }

    public void Initialize()
    {
        FillMenuItemToControls(_linkEdits, _extraMenuVisibleCheckEdit, _showLanguageSelectionCheckEdit);
        _showLanguageSelectionCheckEdit.Enabled = new ExtraMenuController(MainHost.Instance.Project).CanLanguageMenu;
        _wasInitialized = true;
    }

    /// <summary>The website's links and switches into the editors (in slot order).</summary>
    public static void FillMenuItemToControls(List<ExtraMenuLinkSelectButtonEdit> linkEdits, MyCheckEdit extraMenuVisible, MyCheckEdit showLanguageSelection)
    {
        var controller = new ExtraMenuController(MainHost.Instance.Project);
        fillLinks(linkEdits, controller.GetModels(null));
        extraMenuVisible.Checked = controller.WantExtraMenu;
        showLanguageSelection.Checked = controller.WantLanguageMenu;
    }

    /// <summary>The editors back into the website's links and switches.</summary>
    public static void FillControlsToMenuItem(List<ExtraMenuLinkSelectButtonEdit> linkEdits, MyCheckEdit extraMenuVisible, MyCheckEdit showLanguageSelection)
    {
        var controller = new ExtraMenuController(MainHost.Instance.Project);
        controller.SetModels(readLinks(linkEdits), null);
        controller.WantExtraMenu = extraMenuVisible.Checked;
        controller.WantLanguageMenu = showLanguageSelection.Checked;
    }

    /// <summary>The links that hold for the project folder into the editors.</summary>
    public static void FillProjectFolderMenuItemToControls(List<ExtraMenuLinkSelectButtonEdit> linkEdits, WebPage projectFolder) =>
        fillLinks(linkEdits, new ExtraMenuController(MainHost.Instance.Project).GetModels(projectFolder));

    /// <summary>The editors back into the project folder's own links.</summary>
    public static void FillProjectFolderControlsToMenuItem(List<ExtraMenuLinkSelectButtonEdit> linkEdits, WebPage projectFolder) =>
        new ExtraMenuController(MainHost.Instance.Project).SetModels(readLinks(linkEdits), projectFolder);

    private static void fillLinks(List<ExtraMenuLinkSelectButtonEdit> linkEdits, List<ExtraMenuModel> models)
    {
        for (var i = 0; i < linkEdits.Count; i++)
        {
            var model = i < models.Count ? models[i] : null;
            linkEdits[i].Text = model?.Name ?? string.Empty;
            linkEdits[i].UrlInfo.Url = model?.Url;
            linkEdits[i].UrlInfo.Target = model?.Target;
            linkEdits[i].UrlInfo.NoFollow = model?.NoFollow ?? false;
        }
    }

    private static IEnumerable<ExtraMenuModel> readLinks(List<ExtraMenuLinkSelectButtonEdit> linkEdits) =>
        linkEdits.Take(ExtraMenuController.SlotCount).Select(e => new ExtraMenuModel
        {
            Name = e.Text?.Trim(),
            Url = e.UrlInfo?.Url?.Trim(),
            Target = e.UrlInfo?.Target?.Trim(),
            NoFollow = e.UrlInfo?.NoFollow ?? false,
        }).ToList();

    private void markAsNeedRebuild()
    {
        if (_wasInitialized) NeedsRebuild = true;
    }
}
