using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;

/// <summary>
/// Input for one headline: the text in an edit box, and level, alignment and colour in a popup
/// (ConfigureHeadlineControl) that the button beside the text opens.
/// </summary>
public class SingleHeadlineUserControlNew : DevExpressXtraUserControlBase
{
    /// <summary>The headline's settings besides its text, as the configuration popup edits them.</summary>
    public sealed class Infos
    {
        public string? Level { get; set; }
        public string? Align { get; set; }
        public string? Color { get; set; }
    }

    private readonly Infos _infos = new();
    private readonly MyButtonEdit textButtonEdit = new();
    private ToolStripDropDown? _configurePopup;
    private ConfigureHeadlineControl? _configureControl;
    private bool _ignoreChanges;

    public SingleHeadlineUserControlNew()
    {
        InitializeComponent();
    }

    /// <summary>Raised when the text, level, alignment or colour changed.</summary>
    public event EventHandler? ContentChanged;

    public event EventHandler<EditControlValueChangedEventArgs>? EditControlValueChanged;

    public override string Text
    {
        get => textButtonEdit.Text ?? string.Empty;
        set => textButtonEdit.Text = value ?? string.Empty;
    }

    public string NullValuePrompt
    {
        get => textButtonEdit.Properties.NullValuePrompt;
        set => textButtonEdit.Properties.NullValuePrompt = value;
    }

    /// <summary>The headline's text.</summary>
    public object? ControlValue
    {
        get => Text;
        set => Text = value as string ?? string.Empty;
    }

    public HeadlineInformation GetInformation()
    {
        return new HeadlineInformation
        {
            Text = Text,
            Level = _infos.Level,
            Align = _infos.Align,
            Color = _infos.Color
        };
    }

    public void SetInformation(HeadlineInformation information)
    {
        _ignoreChanges = true;
        try
        {
            _infos.Level = information.Level;
            _infos.Align = information.Align;
            _infos.Color = information.Color;
            Text = information.Text ?? string.Empty;
        }
        finally
        {
            _ignoreChanges = false;
        }
    }

    /// <summary>Selects a part of the headline's text.</summary>
    public void Select(int start, int length)
    {
        textButtonEdit.Select(start, length);
    }

    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
        textButtonEdit.Focus();
    }

    private void notifyContentChanged()
    {
        if (_ignoreChanges)
        {
            return;
        }

        ContentChanged?.Invoke(this, EventArgs.Empty);
        EditControlValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
    }

    private void showConfigurePopup()
    {
        if (_configurePopup == null)
        {
            _configureControl = new ConfigureHeadlineControl();
            _configureControl.AlignChanged += (_, _) => notifyContentChanged();
            // While the colour dialog of the popup is open, the popup must not close.
            _configureControl.BeforeShowAdditionalDialog += (_, _) => _configurePopup!.AutoClose = false;
            _configureControl.AfterShowAdditionalDialog += (_, _) => _configurePopup!.AutoClose = true;
            _configurePopup = new ToolStripDropDown { Padding = Padding.Empty };
            _configurePopup.Items.Add(new ToolStripControlHost(_configureControl) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = _configureControl.Size });
        }

        _configureControl!.Initialize(_infos);
        _configurePopup.Show(textButtonEdit, new Point(textButtonEdit.Width - _configureControl.Width, textButtonEdit.Height));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _configurePopup?.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        textButtonEdit.Dock = DockStyle.Fill;
        textButtonEdit.Name = "textButtonEdit";
        textButtonEdit.TabIndex = 0;
        textButtonEdit.TextChanged += (_, _) => notifyContentChanged();
        textButtonEdit.ButtonClick += (_, _) => showConfigurePopup();
        Controls.Add(textButtonEdit);
        Name = "SingleHeadlineUserControlNew";
        Size = new Size(300, 26);
        ResumeLayout(false);
    }
}
