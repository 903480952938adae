using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Project.Settings.WebSettings;

/// <summary>
/// The extended website settings (options, encoding, images, cloud) of the open project, one tab each.
/// The caller stores the settings after OK and reads whether the shop was switched and a rebuild is due.
/// </summary>
public class EditWebSettingsForm : DevExpressXtraFormBase
{
    private readonly TabControl _tabControl = new() { Dock = DockStyle.Fill };
    private readonly EditWebSettingsOptionsControl _optionsContent = new();
    private readonly EditWebSettingsEncodingControl _encodingContent = new();
    private readonly EditWebSettingsImagesControl _imagesContent = new();
    private readonly EditWebSettingsCloudControl _cloudContent = new();
    private readonly DevExpressXtraUserControlBase[] _contents;
    private bool _wasInitialized;

    public EditWebSettingsForm()
    {
        Text = "Erweiterte Website-Einstellungen";
        ClientSize = new Size(640, 520);
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;

        _contents = new DevExpressXtraUserControlBase[] { _optionsContent, _encodingContent, _imagesContent, _cloudContent };
        addTab("Optionen", _optionsContent);
        addTab("Kodierung", _encodingContent);
        addTab("Bilder", _imagesContent);
        addTab("Cloud", _cloudContent);

        var okButton = new MySimpleButton { Text = "OK", DialogResult = DialogResult.OK };
        var cancelButton = new MySimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
        var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(8) };
        bottom.Controls.Add(cancelButton);
        bottom.Controls.Add(okButton);
        okButton.Click += buttonOK_Click;
        AcceptButton = okButton;
        CancelButton = cancelButton;

        Controls.Add(_tabControl);
        Controls.Add(bottom);

        if (DesignModeHelper.IsDesignMode)
        {
            return;
        }

        foreach (var content in _contents)
        {
            content.NeedUpdateUI += (_, _) => PerformUpdateUI(null);
        }

        _optionsContent.Initialize(this);
        _encodingContent.Initialize(this);
        _imagesContent.Initialize(this);
        _cloudContent.Initialize(this);

        Load += EditWebSettingsForm_Load;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool NeedsRebuild { get; private set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string NeedsRebuildReason { get; private set; }

    /// <summary>Set by the options tab when the shop was switched on.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ShopWasActivated { get; set; }

    /// <summary>Set by the options tab when the shop was switched off.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ShopWasDeactivated { get; set; }

    /// <summary>Notes that a change needs the website built again (ignored while the form still fills its controls).</summary>
    public void MarkAsNeedRebuild(string reason)
    {
        if (_wasInitialized)
        {
            NeedsRebuild = true;
            NeedsRebuildReason = reason;
        }
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (!information.CanDoUpdateUI(UuiController))
        {
            return;
        }

        base.DoUpdateUI(information);
        foreach (var content in _contents)
        {
            content.PerformUpdateUI();
        }
    }

    private void addTab(string text, Control content)
    {
        content.Dock = DockStyle.Fill;
        var page = new TabPage(text);
        page.Controls.Add(content);
        _tabControl.TabPages.Add(page);
    }

    private void EditWebSettingsForm_Load(object sender, EventArgs e)
    {
        foreach (var content in _contents)
        {
            content.InitiallyFillLists();
        }

        foreach (var content in _contents)
        {
            content.FillItemToControls();
        }

        _wasInitialized = true;
        PerformUpdateUI();
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
        foreach (var content in _contents)
        {
            content.FillControlsToItem();
        }
    }
}
