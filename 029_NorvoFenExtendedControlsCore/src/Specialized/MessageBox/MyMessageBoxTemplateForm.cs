using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.MessageBox;

/// <summary>
/// The skinned message box dialog: system icon and text on the dialog background, the buttons of
/// the <see cref="MessageBoxButtons"/> right-aligned below; each button closes the dialog with its
/// result, Escape cancels where a Cancel (or single OK) button exists.
/// </summary>
public sealed partial class MyMessageBoxTemplateForm : MyXtraForm
{
    private const int Margin96 = 16;
    private const int ButtonWidth96 = 96;
    private const int MaxTextWidth96 = 460;

    public MyMessageBoxTemplateForm()
    {
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        AutoScaleMode = AutoScaleMode.None;
    }

    public void Initialize(MyMessageBoxInformation info)
    {
        Text = info.Caption ?? string.Empty;

        var margin = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, Margin96);
        var buttonWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, ButtonWidth96);
        var buttonHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, ProducerSkinManager.Instance.Common.ButtonHeightPixel);
        var maxTextWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, MaxTextWidth96);

        var left = margin;
        var icon = getIcon(info.Icon);
        if (icon != null)
        {
            var picture = new PictureBox
            {
                Image = icon.ToBitmap(),
                SizeMode = PictureBoxSizeMode.AutoSize,
                Location = new Point(margin, margin),
            };
            Controls.Add(picture);
            left = picture.Right + margin;
        }

        var textSize = TextMeasurer.MeasureText(this, info.DisplayText, new Size(maxTextWidth, 10000));
        var label = new Label
        {
            Text = info.DisplayText,
            Location = new Point(left, margin),
            Size = new Size(textSize.Width + 4, textSize.Height + 4),
            Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont,
            BackColor = Color.Transparent,
        };
        Controls.Add(label);

        var results = getResults(info.Buttons);
        var contentBottom = Math.Max(label.Bottom, icon != null ? margin + icon.Height : 0);
        var buttonsTop = contentBottom + margin;
        var buttonsWidth = results.Length * buttonWidth + (results.Length - 1) * margin / 2;
        var width = Math.Max(label.Right + margin, buttonsWidth + 2 * margin);

        var x = width - margin - buttonsWidth;
        foreach (var result in results)
        {
            var button = new MySimpleButton
            {
                Text = info.ButtonTexts.TryGetValue(result, out var own) && !string.IsNullOrWhiteSpace(own) ? own : getButtonText(result),
                DialogResult = result,
                Bounds = new Rectangle(x, buttonsTop, buttonWidth, buttonHeight),
            };
            Controls.Add(button);
            x += buttonWidth + margin / 2;
        }

        // The actions stand left of the buttons; they run without closing the box.
        var actionLeft = margin;
        foreach (var action in info.DropDownActions ?? Array.Empty<MyMessageBoxInformation.DropDownAction>())
        {
            var actionButton = new MySimpleButton
            {
                Text = action.Name ?? string.Empty,
                Enabled = action.Enabled,
                Bounds = new Rectangle(actionLeft, buttonsTop, buttonWidth, buttonHeight),
            };
            actionButton.Click += (_, _) => action.Click?.Invoke(action);
            Controls.Add(actionButton);
            actionLeft += buttonWidth + margin / 2;
        }
        width = Math.Max(width, actionLeft + buttonsWidth + margin);
        x = width - margin - buttonsWidth;
        foreach (var button in Controls.OfType<MySimpleButton>().Where(b => b.DialogResult != DialogResult.None))
        {
            button.Left = x;
            x += buttonWidth + margin / 2;
        }

        ClientSize = new Size(width, buttonsTop + buttonHeight + margin);

        var defaultIndex = info.DefaultButton switch
        {
            MessageBoxDefaultButton.Button2 => 1,
            MessageBoxDefaultButton.Button3 => 2,
            _ => 0,
        };
        var buttonControls = Controls.OfType<MySimpleButton>().Where(b => b.DialogResult != DialogResult.None).ToArray();
        var defaultButton = buttonControls[Math.Min(defaultIndex, buttonControls.Length - 1)];
        AcceptButton = defaultButton;
        ActiveControl = defaultButton;

        var cancel = buttonControls.FirstOrDefault(b => b.DialogResult == DialogResult.Cancel) ??
                     (buttonControls.Length == 1 ? buttonControls[0] : null);
        if (cancel != null)
        {
            CancelButton = cancel;
        }

        if (info.AllowToolTipOnText && textSize.Height > label.Height)
        {
            new ToolTip().SetToolTip(label, info.DisplayText);
        }

        // The countdown closes the box as if its default button had been clicked.
        if (info.CloseCountDown > TimeSpan.Zero)
        {
            var countDown = new Timer { Interval = (int)Math.Max(1, info.CloseCountDown.TotalMilliseconds) };
            countDown.Tick += (_, _) =>
            {
                countDown.Stop();
                DialogResult = defaultButton.DialogResult;
            };
            Shown += (_, _) => countDown.Start();
            FormClosed += (_, _) => countDown.Dispose();
        }
    }

    private static DialogResult[] getResults(MessageBoxButtons buttons) => buttons switch
    {
        MessageBoxButtons.OKCancel => new[] { DialogResult.OK, DialogResult.Cancel },
        MessageBoxButtons.AbortRetryIgnore => new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore },
        MessageBoxButtons.YesNoCancel => new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
        MessageBoxButtons.YesNo => new[] { DialogResult.Yes, DialogResult.No },
        MessageBoxButtons.RetryCancel => new[] { DialogResult.Retry, DialogResult.Cancel },
        _ => new[] { DialogResult.OK },
    };

    private static string getButtonText(DialogResult result) => result switch
    {
        DialogResult.OK => "OK",
        DialogResult.Cancel => "Abbrechen",
        DialogResult.Abort => "Abbrechen",
        DialogResult.Retry => "Wiederholen",
        DialogResult.Ignore => "Ignorieren",
        DialogResult.Yes => "Ja",
        DialogResult.No => "Nein",
        _ => result.ToString(),
    };

    private static Icon? getIcon(MessageBoxIcon icon) => icon switch
    {
        MessageBoxIcon.Error => SystemIcons.Error,
        MessageBoxIcon.Question => SystemIcons.Question,
        MessageBoxIcon.Warning => SystemIcons.Warning,
        MessageBoxIcon.Information => SystemIcons.Information,
        _ => null,
    };
}
