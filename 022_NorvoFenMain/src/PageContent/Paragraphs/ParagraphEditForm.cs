/*
 * Dialog for editing a paragraph's CSS class and inline CSS. Initialize keeps the paragraph, fills
 * the lists and copies its values into the two text boxes. OK copies the trimmed text back and
 * stores the paragraph. Closing with any result other than OK asks the live-changing controller to
 * reset changes for this paragraph.
 */
using System.Windows.Forms;
using System;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.PageContent.ParagraphColumns;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.PageContent.Paragraphs;

public partial class ParagraphEditForm : ParagraphAndColumEditFormBase
{
	/// <summary>
	/// Stays null until Initialize runs, which is why the fill methods check it.
	/// </summary>
	private WebParagraph? _paragraph = null!;

	public ParagraphEditForm()
	{
		{
			InitializeComponent();
			if (!DesignModeHelper.IsDesignMode)
			{
				this.symlinkInfoControl1.AttachedType = SymlinkInfoControl.ElementType.Paragraph;
			}
		}
	}

	protected override async Task FillItemToControls()
	{
		{
			await base.FillItemToControls();
			if (DesignModeHelper.IsDesignMode)
			{
				return;
			}

			// With no paragraph, both boxes are shown empty.
			this.paragraphCssClassTextEdit.Text = this._paragraph?.CssClass ?? string.Empty;
			this.paragraphInlineCssTextEdit.Text = this._paragraph?.InlineCss ?? string.Empty;
		}
	}

	protected override async Task FillControlsToItem()
	{
		{
			await base.FillControlsToItem();
			if (DesignModeHelper.IsDesignMode)
			{
				return;
			}

			if (this._paragraph != null)
			{
				// Surrounding whitespace is trimmed before the values are written to the
				// paragraph.
				this._paragraph.CssClass =
					this.paragraphCssClassTextEdit.Text.Trim();

				this._paragraph.InlineCss =
					this.paragraphInlineCssTextEdit.Text.Trim();
			}
		}
	}

	public async void Initialize(WebParagraph paragraph)
	{
		{
			this.ShowHideSymlinkControl(paragraph);
			this._paragraph = paragraph;
			await this.InitiallyFillLists();
			await this.FillItemToControls();
		}
	}

	private void ParagraphEditForm_Load(object sender, EventArgs e)
	{
		if (DesignModeHelper.IsDesignMode)
		{
			return;
		}

		this.PerformUpdateUI(null);
	}

	private async void buttonOK_Click(object sender, EventArgs e)
	{
		try
		{
			var before = this.DialogResult;
			// Set to None so the form stays open while the async fill and store run. The result is
			// restored only when both succeed.
			this.DialogResult = DialogResult.None;
			try
			{
				await this.FillControlsToItem();
				this._paragraph?.Store();
				this.DialogResult = before;

			}
			catch (RuntimeBase.App.ValidationException)
			{
				// On a validation failure the dialog stays open, and the rethrown exception
				// reaches the outer catch.
				this.DialogResult = DialogResult.None;
				throw;
			}
		}
		catch (Exception exc)
		{
			// Any failure is reported here, and the form stays open because DialogResult is still
			// None.
			AppHost.MainHost.Instance.NotifyAboutException(exc);
		}
	}

	private void ParagraphEditForm_Shown(object sender, EventArgs e)
	{
		if (DesignModeHelper.IsDesignMode)
		{
			return;
		}

		this.paragraphCssClassTextEdit.Select();
		this.paragraphCssClassTextEdit.Focus();
	}

	private void ParagraphEditForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (DesignModeHelper.IsDesignMode)
		{
			return;
		}

		if (this.DialogResult != DialogResult.OK)
		{
			// ContextID falls back to 0 when no paragraph was set.
			var pcc = new ControlValueLiveChangingController();
			var context = new LiveChangingContext
			{
				ContextType = LiveChangingContextType.Paragraph,
				ContextID = this._paragraph?.ID ?? 0,
			};
			pcc.HandleWantReset(context);
		}
	}
}
