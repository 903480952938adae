/*
 * Edits the text of one option value through a text box bound to a language switch control.
 * Initialize must run before FillControlsToItem, because that method reads the model Initialize
 * stores. FillControlsToItem writes the bound text group back into the model and then validates
 * it. CanStore reports whether the default-language text is filled. Each text change in the switch
 * control triggers an immediate UI refresh.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.Main.Shop.ArticleOptions
{
	public partial class ShopArticleOptionValueCoreEditControl : DevExpressXtraUserControlBase
	{
		private ShopArticleOptionValueModel _model;
		public ShopArticleOptionValueCoreEditControl()
		{
			this.InitializeComponent();
		}

		public void Initialize(ShopArticleOptionValueModel model)
		{
			// Stored before ConnectWith, because the bound text is read from this model.
			this._model = model;
#pragma warning disable CS0612
			this.nameLegalEntityControl.ConnectWith(new ConnectInformation() {
				BindingInformation = new[]
				{
                    new ConnectBindingInformation() {
    					BindedControl = this.nameTextBox,
    					BindedText = this._model.ToMultiLanguageText(MainHost.Instance.ShopContext)[nameof(ShopArticleOptionValueModel.Value)],
                    }
				},
				OnSelectedLegalEntityChanged = () => { },
				DisplayKind = DisplayKind.Language,
			});
#pragma warning restore CS0612

			var settingsController = new ShopSettingsController(MainHost.Instance.ShopContext);
			// In the simple online shop, the language switch column is hidden. The text box's
			// right margin of 4 is also set to 0, so the box reaches the panel edge.
			if (settingsController.CalculatedUseSimpleOnlineShop)
			{
				this.nameLegalEntityControl.SetParentTablePanelColumnVisibility(false);
				this.nameTextBox.Margin = this.nameTextBox.Margin with { Right = 0 };
				this.nameLegalEntityControl.SimulateSelectedIndexChanged();
			}
		}

		public override void FillControlsToItem()
		{
			base.FillControlsToItem();

			// Reading the group takes the text box's current content into it before it is written
			// back to the model.
			this._model.FromMultiLanguageText(this.nameLegalEntityControl.GetBindedTextGroup(true), MainHost.Instance.ShopContext, cascadeDelete: true);

			this.ValidateItem();
		}

		public async Task<bool> CanStore()
		{
#pragma warning disable CS0612
			bool isDefaultEmpty = await this.nameLegalEntityControl.GetIsDefaultEmpty();
#pragma warning restore CS0612
			// A false result tells the caller not to store, because the default language's text is
			// empty.
			return !isDefaultEmpty;
		}

		#region Helper
#pragma warning disable IDE1006 // Naming Styles
		/// <summary>
		/// Marks the UI as outdated and refreshes it at once instead of waiting.
		/// </summary>
		private void notifyNeedUpdateUI()
		{
			this.NotifyNeedUpdateUI();
			this.PerformUpdateUI(null);
		}
#pragma warning restore IDE1006 // Naming Styles
		#endregion Helper

		#region Event handling
		#region Text controls
		private void nameLegalEntityControl_TextHasChanged(object? sender, EventArgs e)
		{
			this.notifyNeedUpdateUI();
		}
		#endregion Text controls
		#endregion Event handling
	}
}
