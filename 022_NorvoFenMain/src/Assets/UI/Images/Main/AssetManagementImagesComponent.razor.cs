/*
 * Hosts the image asset manager as a Blazored modal with a categories child and an images child.
 * This class passes category and reload events on to the images child and hands a goto request
 * back to the caller when it closes. Parameters are copied into a private model once, on the first
 * parameter set. Each close path sets didOkOrCancel, so a later close or dispose does not cancel a
 * second time. Both close methods do nothing while the inline progress is running.
 */
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common.Formatters;
using Zeta.VoyagerLibrary.Core.Common.WebBrowser;
using NorvoFen.Main.Assets.UI.Images.Main.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;
using Blazored.Modal;
using Blazored.Modal.Services;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.Main.AssetTools;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Assets.UI.Usage;
using Zeta.VoyagerLibrary.Core.Reflection;

#nullable enable

namespace NorvoFen.Main.Assets.UI.Images.Main
{
	public sealed class AssetManagementImagesComponentModel
	{
		public const int AllImagesCategoryId = -1;

		public List<NorvoFen.Main.Assets.UI.Images.Main.Models.WebAssetCategoryCompactViewModel>? TreeDataSource { get; set; }

		public int SelectedCategoryId { get; set; }

		/// <summary>
		/// Category id recorded by the event handlers when the images child is not available yet,
		/// instead of filling it directly.
		/// </summary>
		public int? WantFillImagesForCategoryId { get; set; } = null;

		public int? InitialImageAssetIdToSelect { get; set; } = null;

		public bool OnlyShowAlbumsWithImage { get; set; } = false;

		public bool CanShowContextMenu { get; set; } = true;

		public bool CanShowEditContextMenu { get; set; } = true;

		public bool AllowReorder { get; set; } = true;
	}

	public sealed class AssetManagementImagesComponentResult
	{
		public bool WantGoto { get; set; } = false;

		public int PageID { get; set; }

		public int ArticleID { get; set; }

		public int AttributeID { get; set; }

		public AreaNodeType GotoType { get; set; }

		public string? AttributeName { get; set; }
	}

	public sealed partial class AssetManagementImagesComponent : RalvenorComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// Internal copy of the parameters, filled once by initiallyFill; parameter changes after
		/// the first set do not reach it.
		/// </summary>
		private readonly AssetManagementImagesComponentModel Model = new AssetManagementImagesComponentModel();

		/// <summary>
		/// Filled by OnNotifyNeedToGoto and handed out as the Ok data of the modal, where
		/// AssetManagementImagesComponentHelper reads WantGoto from it.
		/// </summary>
		private readonly AssetManagementImagesComponentResult results = new();

		[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = null!;

		[Inject] private MainFormContext Context { get; set; } = null!;

		[Parameter]
		public int? InitialImageAssetIdToSelect { get; set; } = null;

		[Parameter]
		public bool OnlyShowAlbumsWithImage { get; set; } = false;

		[Parameter] public bool CanShowContextMenu { get; set; } = true;

		[Parameter] public bool CanShowEditContextMenu { get; set; } = true;

		[Parameter] public bool AllowReorder { get; set; } = true;

		/// <summary>
		/// Set by both close methods so that OnPopupClosed and DisposeAsync skip the extra cancel
		/// once the modal has already been closed.
		/// </summary>
		private bool didOkOrCancel = false;

		private NorvoFen.Main.Assets.UI.Images.Main.Content.ImageAssetCategoriesComponent? categoriesComponent;
		private NorvoFen.Main.Assets.UI.Images.Main.Content.ImageAssetImagesComponent? imagesComponent;

		/// <summary>
		/// True only while inlineProgress exists and reports a running action; both close methods
		/// return early then, so the modal cannot close during an operation.
		/// </summary>
		private bool isBusy
		{
			get
			{
				var a = this.inlineProgress;

				return ((a is not null) && a.IsRunning);
			}
		}

		private bool _initiallyFilled = false;

		private ShellInlineProgressState inlineProgress = null!;

		private void updateUi()
		{
		}

		protected override void OnInitialized()
		{
			base.OnInitialized();
			// The progress state gets a callback that re-renders through InvokeAsync, so a state
			// change raised off the renderer's context is marshalled back onto it.
			this.inlineProgress = new ShellInlineProgressState(() =>
			{
				return this.InvokeAsync(this.StateHasChanged);
			});
		}

		private void initiallyFill()
		{
			// Keeps the copy to the first OnParametersSetAsync; for example, if a later render
			// sets AllowReorder to false, Model.AllowReorder keeps its first value.
			if (this._initiallyFilled)
			{
				return;
			}

			this._initiallyFilled = true;

			this.Model.InitialImageAssetIdToSelect = InitialImageAssetIdToSelect;
			this.Model.OnlyShowAlbumsWithImage = OnlyShowAlbumsWithImage;
			this.Model.CanShowContextMenu = CanShowContextMenu;
			this.Model.CanShowEditContextMenu = CanShowEditContextMenu;
			this.Model.AllowReorder = AllowReorder;
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			this.initiallyFill();
			
			this.updateUi();
		}

		private void OnImageAssetCategoriesReloadCategoryImages(UI.Images.Main.Content.ImageAssetCategoriesReloadCategoryImagesEventArgs args)
		{
			// Before the images child reference is set there is nothing to fill, so the id is
			// parked on the model; the two handlers below follow the same pattern.
			if (this.imagesComponent == null)
			{
				this.Model.WantFillImagesForCategoryId = args.CategoryId;
				return;
			}

			this.imagesComponent?.FillWithCategoryImages(args.CategoryId);
		}

		private void OnImageAssetCategoriesSelectedCategoryChanged(UI.Images.Main.Content.ImageAssetCategoriesCategoryChangedEventArgs args)
		{
			if (this.imagesComponent == null)
			{
				this.Model.WantFillImagesForCategoryId = args.CategoryId;
				return;
			}

			this.imagesComponent?.FillWithCategoryImages(args.CategoryId);
		}

		private void OnImageAssetImagesReloadCategory(NorvoFen.Main.Assets.UI.Images.Main.Content.ImageAssetImagesReloadCategoryEventArgs args)
		{
			if (this.imagesComponent == null)
			{
				this.Model.WantFillImagesForCategoryId = args.CategoryId;
				return;
			}

			this.imagesComponent?.FillWithCategoryImages(args.CategoryId);
		}

		private void OnImageAssetImagesSelectedImageChanged(NorvoFen.Main.Assets.UI.Images.Main.Content.ImageAssetImagesSelectedImageChangedEventArgs args)
		{
		}

		private async Task OnImportImagesRequested()
		{
			// Import goes through the categories child into its selected category; without that
			// child the request is dropped.
			if (this.categoriesComponent == null)
			{
				return;
			}

			await this.categoriesComponent.ImportIntoSelectedCategoryAsync();
		}

		private async Task OnNotifyNeedToGoto(ImageAssetImagesGotoEventArgs arg)
		{
			this.results.WantGoto = true;
			this.results.PageID = arg.PageID;
			this.results.ArticleID = arg.ArticleID;
			this.results.GotoType = arg.GotoType;
			this.results.AttributeID = arg.AttributeID;
			this.results.AttributeName = arg.AttributeName;
			// Closing with Ok passes results out; if a progress run is active, HidePopupOK returns
			// early and the goto data is not sent.
			await this.HidePopupOK();
		}

		private async Task HidePopupCancel()
		{
			if (this.isBusy)
			{
				return;
			}

			this.didOkOrCancel = true;
			await this.BlazoredModal.SafeCancelAsync();
		}

		private async Task HidePopupOK()
		{
			if (this.isBusy)
			{
				return;
			}

			this.didOkOrCancel = true;
			// ModalResult.Ok carries the same results instance that the goto handler filled.
			await this.BlazoredModal.CloseAsync(ModalResult.Ok(this.results));
		}

		private async Task OnPopupClosed()
		{
			// A close that did not come through the Ok or Cancel path is treated as a cancel.
			if (!this.didOkOrCancel)
			{
				await this.HidePopupCancel();
			}
		}

		public async ValueTask DisposeAsync()
		{
			// Disposal without a prior Ok or Cancel also cancels the modal, subject to the same
			// busy check in HidePopupCancel.
			if (!this.didOkOrCancel)
			{
				await this.HidePopupCancel();
			}
		}

		private async Task RunLocalProgressAsync(string text, Func<Task> action)
		{
			// Runs the action with its text through the shared inlineProgress, which is the state
			// isBusy reads while the action runs.
			await this.inlineProgress.RunImmediateAsync(action, text);
		}
	}
}
