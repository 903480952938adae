/*
 * A dialog edits one shop option value as plain multi-line text. Initialize must run before the
 * form loads, because it stores the view model and initializes its model with the shop context.
 * The load handler then centers the form, fills lists, copies the name, value and placeholder into
 * the controls, and refreshes the UI. OK writes the trimmed text back and lets the model check
 * whether to reset to its default. Reset clears the text and then clicks OK.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Shop.OptionValues;

public partial class MainShopOptionValueEditMultiLinePlainTextForm : DevExpressXtraFormBase
{
	private ShopOptionValueViewModel _model;
	public MainShopOptionValueEditMultiLinePlainTextForm()
	{
		InitializeComponent();
	}
	public void Initialize(ShopOptionValueViewModel model)
	{
		_model = model;
		ShopContext shopContext = MainHost.Instance.ShopContext;
		_model.Model.Initialize(shopContext);
	}
	protected override async Task FillItemToControls()
	{
		await base.FillItemToControls();
		base.Text = _model.Name;
		textTextBox.Text = _model.ValueFullIntelli;
		// The placeholder replaces the designer's null prompt only when it is non-empty.
		if (!string.IsNullOrEmpty(_model.Info.Placeholder))
		{
			textTextBox.Properties.NullValuePrompt = _model.Info.Placeholder;
		}
	}
	protected override async Task FillControlsToItem()
	{
		await base.FillControlsToItem();
		ShopContext shopContext = MainHost.Instance.ShopContext;
		// Because of Trim, whitespace-only input is stored as an empty string.
		_model.Model.Value = textTextBox.Text.Trim();
		_model.Model.CheckResetIfDefault(shopContext, false);
	}
	public override void DoUpdateUI(UpdateUIInformation information)
	{
		if (information.CanDoUpdateUI(UuiController))
		{
			base.DoUpdateUI(information);
		}
	}
	private async void MainShopOptionValueEditSingleLineHtmlForm_Load(object sender, EventArgs e)
	{
		try
		{
			CenterToParent();
			await InitiallyFillLists();
			await FillItemToControls();
			PerformUpdateUI(null);
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
	}
	private async void buttonOK_Click(object sender, EventArgs e)
	{
		try
		{
			DialogResult dialogResult = DialogResult;
			// Clearing the result keeps the dialog open while the save is awaited. The OK result
			// is set back only after the save succeeds.
			DialogResult = DialogResult.None;
			try
			{
				await FillControlsToItem();
				DialogResult = dialogResult;
			}
			catch (ValidationException)
			{
				// On a validation failure the dialog stays open, and the outer catch reports the
				// error.
				DialogResult = DialogResult.None;
				throw;
			}
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
	}
	private void buttonReset_Click(object sender, EventArgs e)
	{
		using (new WaitCursor(this, WaitCursorOption.ShortSleep))
		{
			textTextBox.Text = null;
			// Saves the cleared text through the normal OK path, including the default-reset
			// check.
			CmdOK.PerformClick();
		}
	}
}
