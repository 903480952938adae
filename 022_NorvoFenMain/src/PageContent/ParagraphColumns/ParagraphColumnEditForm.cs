using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.PageContent.Articles.Styles.Css;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.PageContent.ParagraphColumns;

/// <summary>
/// Edits a paragraph column's CSS class and inline CSS, as the paragraph's dialog does for a
/// paragraph; OK stores the column.
/// </summary>
public class ParagraphColumnEditForm : ParagraphAndColumEditFormBase
{
	private readonly SymlinkInfoControl _symlinkInfoControl = new SymlinkInfoControl();
	private readonly LabelControl _cssClassLabel = new LabelControl();
	private readonly CssClassTextEditBase _cssClassTextEdit = new CssClassTextEditBase();
	private readonly LabelControl _inlineCssLabel = new LabelControl();
	private readonly InlineCssTextEditBase _inlineCssTextEdit = new InlineCssTextEditBase();
	private readonly SimpleButton _buttonOK = new SimpleButton();
	private readonly SimpleButton _buttonCancel = new SimpleButton();
	private WebParagraphColumn? _paragraphColumn;

	public ParagraphColumnEditForm()
	{
		Text = "Spalte";
		StartPosition = FormStartPosition.CenterParent;
		MinimizeBox = false;
		MaximizeBox = false;
		ShowInTaskbar = false;
		ClientSize = new Size(590, 170);

		if (!DesignModeHelper.IsDesignMode)
		{
			_symlinkInfoControl.AttachedType = SymlinkInfoControl.ElementType.Column;
		}
		_symlinkInfoControl.Bounds = new Rectangle(0, 1, 590, 33);

		_cssClassLabel.Text = "CSS-&Klasse:";
		_cssClassLabel.Location = new Point(16, 48);
		_cssClassTextEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		_cssClassTextEdit.Bounds = new Rectangle(107, 42, 467, 30);

		_inlineCssLabel.Text = "&Inline-CSS:";
		_inlineCssLabel.Location = new Point(16, 86);
		_inlineCssTextEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		_inlineCssTextEdit.Bounds = new Rectangle(107, 80, 467, 30);

		_buttonOK.Text = "OK";
		_buttonOK.DialogResult = DialogResult.OK;
		_buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		_buttonOK.Bounds = new Rectangle(383, 128, 93, 26);
		_buttonOK.Click += buttonOK_Click;

		_buttonCancel.Text = "ABBRECHEN";
		_buttonCancel.DialogResult = DialogResult.Cancel;
		_buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		_buttonCancel.Bounds = new Rectangle(481, 128, 93, 26);

		Controls.AddRange([_symlinkInfoControl, _cssClassLabel, _cssClassTextEdit, _inlineCssLabel, _inlineCssTextEdit, _buttonOK, _buttonCancel]);
		AcceptButton = _buttonOK;
		CancelButton = _buttonCancel;

		Shown += (_, _) => _cssClassTextEdit.Select();
		FormClosing += paragraphColumnEditForm_FormClosing;
	}

	public async void Initialize(WebParagraphColumn paragraphColumn)
	{
		ShowHideSymlinkControl(paragraphColumn);
		// Set before filling the controls, which read the column's values from this field.
		_paragraphColumn = paragraphColumn;
		await InitiallyFillLists();
		await FillItemToControls();
	}

	protected override async Task FillItemToControls()
	{
		await base.FillItemToControls();
		if (DesignModeHelper.IsDesignMode) return;

		_cssClassTextEdit.Text = _paragraphColumn?.CssClass ?? string.Empty;
		_inlineCssTextEdit.Text = _paragraphColumn?.InlineCss ?? string.Empty;
	}

	protected override async Task FillControlsToItem()
	{
		await base.FillControlsToItem();
		if (DesignModeHelper.IsDesignMode || _paragraphColumn == null) return;

		// Trimmed on save, so surrounding whitespace never reaches the column.
		_paragraphColumn.CssClass = _cssClassTextEdit.Text.Trim();
		_paragraphColumn.InlineCss = _inlineCssTextEdit.Text.Trim();
	}

	private async void buttonOK_Click(object? sender, EventArgs e)
	{
		try
		{
			// The dialog stays open while saving; the OK result is given back only after the store.
			var before = DialogResult;
			DialogResult = DialogResult.None;
			await FillControlsToItem();
			_paragraphColumn?.Store();
			DialogResult = before;
		}
		catch (Exception exc)
		{
			DialogResult = DialogResult.None;
			AppHost.MainHost.Instance.NotifyAboutException(exc);
		}
	}

	/// <summary>Anything but OK resets the live preview changes of this column.</summary>
	private void paragraphColumnEditForm_FormClosing(object? sender, FormClosingEventArgs e)
	{
		if (DesignModeHelper.IsDesignMode || DialogResult == DialogResult.OK) return;

		new ControlValueLiveChangingController().HandleWantReset(new LiveChangingContext
		{
			ContextType = LiveChangingContextType.ParagraphColumn,
			ContextID = _paragraphColumn?.ID ?? 0,
		});
	}
}
