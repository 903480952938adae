/*
 * Runs a modal image picker that lets the user choose images from up to four sources: the local
 * computer, online free images, Unsplash, and already imported images. Each tab's child component
 * shares one Model and one intermediate result object, writes the user's selection into the result
 * object, and raises callbacks so this dialog can recompute its buttons or close. On OK, the
 * selection is checked against the download permissions reported by a web ping. Online and
 * Unsplash picks are first downloaded to temporary files behind an inline progress spinner. The
 * final results are then handed back through the Blazored modal instance.
 */
using Blazored.Modal;
using Blazored.Modal.Services;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.FromComputer;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.FromImported;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.FromOnline;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.FromUnsplash;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.LicenseLimitExceededCc0;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.TemporaryFiles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

using Zeta.VoyagerLibrary.Core.WinForms;

using ZetaShortPaths;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.Main
{
	public sealed class GenericSelectionComponent : RalvenorComponentBase, IAsyncDisposable
	{
		//--Constants--
		private const int TabIndexComputer = 0;
		/// <summary>
		/// The four tab indexes must match the order in which buildTabPages emits the DxTabPage
		/// components, because DxTabs reports a plain position that is translated through
		/// TabIndexMap.
		/// </summary>
		private const int TabIndexOnline = 1;
		private const int TabIndexUnsplash = 2;
		private const int TabIndexImported = 3;

		private const string formId = "GenericSelectionForm";

		/// <summary>
		/// Translates the DxTabs position into the tab enum. An index that is not in the map falls
		/// back to Computer in getActiveTabIndex.
		/// </summary>
		private static readonly Dictionary<int, GenericImageSelectionTab> TabIndexMap = new()
		{
			{ TabIndexComputer, GenericImageSelectionTab.Computer },
			{ TabIndexOnline, GenericImageSelectionTab.Online },
			{ TabIndexUnsplash, GenericImageSelectionTab.Unsplash },
			{ TabIndexImported, GenericImageSelectionTab.Imported }
		};

		//--Fields--
		private bool didOkOrCancel = false;
		/// <summary>
		/// Backing store for activeTabIndex. It should be written only through that property, so
		/// that every tab switch also runs updateUi.
		/// </summary>
		private int nop;

		private bool canOK;
		private bool hasFromComputerTab;
		private bool hasFromOnlineTab;
		private bool hasFromUnsplashTab;
		private bool hasFromImportedTab;

		private ImageSelectionFromComputerComponent? fromComputerComponent;
		private ImageSelectionFromOnlineComponent? fromOnlineComponent;
		private ImageSelectionFromUnsplashComponent? fromUnsplashComponent;
		private ImageSelectionFromImportedComponent? fromImportedComponent;

		private NeedUpdateUiEventArgs? _lastNeedUpdateUiArgs;
		private bool _canDownloadOnlineImages;
		private bool _canDownloadUnsplashImages;
		private string? _unsplashAccessKey;

		//--Properties & indexers--
		[CascadingParameter] // assigned by Blazor
		private BlazoredModalInstance BlazoredModal { get; set; } = null!; // kommt vom Modal-System

		/// <summary>
		/// Required. initiallyFill throws if this is still null on the first parameter pass, and
		/// copies it into Model.Parameters, which all rendering reads from.
		/// </summary>
		[Parameter]
		public GenericImageSelectionParameters InitializationParameters { get; set; } = null!; // kommt von außen

		/// <summary>
		/// The setter recomputes canOK and the tab visibility flags. This covers both DxTabs'
		/// ActiveTabIndexChanged callback and the initial selection in initiallyFill.
		/// </summary>
		private int activeTabIndex
		{
			get => this.nop;
			set
			{
				this.nop = value;
				this.updateUi();
			}
		}

		[Inject]
		private MainFormContext Context { get; set; } = null!;

		/// <summary>
		/// True only while a RunImmediateAsync download is in progress. Before OnInitialized
		/// creates inlineProgress, this evaluates to false.
		/// </summary>
		private bool isBusy => this.inlineProgress?.IsRunning == true;

		/// <summary>
		/// Shared by reference with all four tab components through tabContent, so they see the
		/// same Parameters.
		/// </summary>
		public GenericSelectionComponentModel Model { get; set; } = new();
		/// <summary>
		/// Filled by the tab components and by OnWantCloseWithOk with the chosen tab and items. It
		/// is converted into realResults only when OK succeeds.
		/// </summary>
		private IntermediateGenericSelectionComponentResult intermediateResults { get; } = new();
		private GenericSelectionComponentResult realResults { get; } = new();
		private ShellInlineProgressState? inlineProgress;

		//--Methods & functions--

		private GenericImageSelectionTab getActiveTabIndex() => TabIndexMap.GetValueOrDefault(this.activeTabIndex, GenericImageSelectionTab.Computer);

		private bool canDownloadOnlineImages() => this._canDownloadOnlineImages;

		private bool canDownloadUnsplashImages() => this._canDownloadUnsplashImages;

		protected override void OnInitialized()
		{
			base.OnInitialized();

			// Progress changes may arrive outside the renderer's context, so the callback
			// re-renders through InvokeAsync. This lets the spinner in buildBody appear and
			// disappear.
			this.inlineProgress = new ShellInlineProgressState(() => this.InvokeAsync(this.StateHasChanged)!);
		}

		private async Task<bool> checkLicenseLimitsBeforeClosing()
		{
			// The tab recorded with a non-empty selection takes precedence over the currently
			// visible tab. Example: items picked on Unsplash, then the user switches to Computer
			// and presses OK; the Unsplash permission is still checked.
			var SelectedTab = this.intermediateResults.SelectedItems?.Any() == true ? this.intermediateResults.SelectedTab : this.getActiveTabIndex();
			// Only Online and Unsplash are gated by the ping flags. Computer and Imported, or any
			// permitted source, fall through and return true.
			switch (SelectedTab)
			{
				case GenericImageSelectionTab.Online when !this.canDownloadOnlineImages():
					{
						await LicenseLimitExceededComponentHelper.NotifyLicenseLimitExceededCc0(this.Swal, "#GenericSelectionComponent");
						return false;
					}

				case GenericImageSelectionTab.Unsplash when !this.canDownloadUnsplashImages():
					{
						await LicenseLimitExceededComponentHelper.NotifyLicenseLimitExceededUnsplash(this.Swal, "#GenericSelectionComponent");
						return false;
					}
			}

			return true;
		}

		private void updateUi()
		{
			// OK is enabled only when nothing is downloading and at least one item is selected; a
			// null or empty SelectedItems keeps it disabled. The visibility flags are bit tests
			// against the VisibleTabs flag set.
			this.canOK = !this.isBusy && this.intermediateResults.SelectedItems is { } && this.intermediateResults.SelectedItems.Any();
			this.hasFromComputerTab = this.Model.Parameters.VisibleTabs.HasFlag(GenericImageSelectionTab.Computer);
			this.hasFromOnlineTab = this.Model.Parameters.VisibleTabs.HasFlag(GenericImageSelectionTab.Online);
			this.hasFromUnsplashTab = this.Model.Parameters.VisibleTabs.HasFlag(GenericImageSelectionTab.Unsplash);
			this.hasFromImportedTab = this.Model.Parameters.VisibleTabs.HasFlag(GenericImageSelectionTab.Imported);
		}

		private bool didInitiallyFill = false;

		private void initiallyFill()
		{
			// OnParametersSetAsync runs on every parameter update. This guard limits the ping and
			// the first-tab choice to the first pass, so later updates don't reset the user's tab.
			if (this.didInitiallyFill)
				return;

			this.didInitiallyFill = true;

			if (this.InitializationParameters is null)
				throw new InvalidOperationException("InitializationParameters darf nicht null sein.");

			this.Model.Parameters = this.InitializationParameters;

			try
			{
				// A failing ping is not fatal. All remote permissions are set to false and the
				// access key to null, so the dialog still opens and Computer or Imported
				// selections can still be confirmed.
				var Ping = WebServiceHelper.Ping(this.Context.MainForm);
				this._canDownloadOnlineImages = Ping.CanDownloadImages;
				this._canDownloadUnsplashImages = Ping.CanDownloadUnsplashImages;
				this._unsplashAccessKey = Ping.UnsplashAccessKey;
			}
			catch (Exception Exception)
			{
				LogAndTraceHelper.LogWarn(Exception, "Konnte Bilddialog-Ping nicht laden. Lokale Tabs bleiben verfügbar.");
				this._canDownloadOnlineImages = false;
				this._canDownloadUnsplashImages = false;
				this._unsplashAccessKey = null;
			}

			// The has…Tab flags must be computed before the switch below, because its guards
			// depend on them.
			this.updateUi();

			// FirstTab is honored only if that tab is visible. Otherwise the fallback order is
			// Computer, Imported, Online, then Unsplash. Example: FirstTab Online with only
			// Imported visible selects index 3. If no tab is visible at all, index 0 is used.
			this.activeTabIndex = this.Model.Parameters.FirstTab switch
			{
				GenericImageSelectionTab.Computer when this.hasFromComputerTab => TabIndexComputer,
				GenericImageSelectionTab.Online when this.hasFromOnlineTab => TabIndexOnline,
				GenericImageSelectionTab.Unsplash when this.hasFromUnsplashTab => TabIndexUnsplash,
				GenericImageSelectionTab.Imported when this.hasFromImportedTab => TabIndexImported,
				_ when this.hasFromComputerTab => TabIndexComputer,
				_ when this.hasFromImportedTab => TabIndexImported,
				_ when this.hasFromOnlineTab => TabIndexOnline,
				_ when this.hasFromUnsplashTab => TabIndexUnsplash,
				_ => TabIndexComputer
			};
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();
			this.initiallyFill();
			// Runs on every parameter pass so the button state follows any new parameters after
			// the one-time fill.
			this.updateUi();
		}


		private async Task OnNeedUpdateUi(NeedUpdateUiEventArgs arg)
		{
			// Any child notification just triggers a recomputation of canOK and the tab flags from
			// the shared result object.
			this._lastNeedUpdateUiArgs = arg;

			this.updateUi();
		}

		private async Task OnWantCloseWithOk(WantCloseWithOkEventArgs arg)
		{
			// A child may request closing directly, for example on a double click, and passes its
			// own selection, which replaces whatever was stored before.
			this.intermediateResults.SelectedTab = arg.SelectedTab;
			this.intermediateResults.SelectedItems = arg.SelectedItems;

			// An empty request is ignored, so the dialog stays open, unless the result has already
			// been marked as "no image".
			if (!this.realResults.Result.NoImage && (this.intermediateResults.SelectedItems is null || !this.intermediateResults.SelectedItems.Any()))
			{
				return;
			}

			await this.HidePopupOK(noImageSelected: false);
		}

		private async Task HidePopupOK(bool noImageSelected)
		{
			// Ignored while downloading, so a second OK click cannot start another download round
			// or close mid-transfer.
			if (this.isBusy)
				return;

			try
			{
				// The license check applies only to real image selections. The "Kein Bild" path
				// skips both the check and any download.
				if (!noImageSelected && !await this.checkLicenseLimitsBeforeClosing())
					return;

				// The result is marked OK before it is prepared. If preparing throws, the dialog
				// stays open, and a later successful attempt overwrites the result anyway.
				this.realResults.WasClosedWithOK = true;
				if (noImageSelected)
				{
					this.realResults.Result.NoImage = noImageSelected;
					this.realResults.Result.Results = null;
				}
				else
				{
					await this.prepareRealResults();
				}
			}
			catch (Exception E)
			{
				// Download failures, HTTP errors and an unknown tab all arrive here. They are
				// reported centrally, and the popup remains open with didOkOrCancel still false.
				MainHost.Instance.NotifyAboutException(E);
				return;
			}

			// The flag is set before CloseAsync so the resulting Closed event and DisposeAsync do
			// not issue a second, cancelling close.
			this.didOkOrCancel = true;
			await this.BlazoredModal.CloseAsync(ModalResult.Ok(this.realResults));
		}

		private async Task prepareRealResults()
		{
			// Computer items already carry local paths and are copied as they are. Online and
			// Unsplash items are first replaced with downloaded temporary files. Imported items
			// expose their asset ID only when AllowAssetOidReturnValue permits.
			if (this.intermediateResults.SelectedTab == GenericImageSelectionTab.Computer)
			{
				this.realResults.Result.Results = this.intermediateResults.SelectedItems?.Select(item => new GenericImageSelectionResultItem
				{
					SelectedImageAssetObjectID = item.SelectedImageAssetObjectID,
					SelectedFilePath = item.SelectedFilePath,
					SuggestedFileName = item.SuggestedFileName
				}).ToArray();
			}
			else if (this.intermediateResults.SelectedTab == GenericImageSelectionTab.Online)
			{
				// Downloads run one after another inside the inline progress, which makes isBusy
				// true and swaps the tabs for a spinner until all items are done. The first
				// failure aborts the loop and propagates up to HidePopupOK.
				await this.inlineProgress!.RunImmediateAsync(async () =>
				{
					foreach (var item in this.intermediateResults.SelectedItems ?? [])
					{
						await this.downloadAndRememberItem(item);
					}
				}, "Downloade Bilder…");
				// This mapping runs after the loop, so it picks up the SelectedFilePath that
				// downloadAndRememberItem wrote into each item.
				this.realResults.Result.Results = this.intermediateResults.SelectedItems?.Select(item => new GenericImageSelectionResultItem
				{
					SelectedImageAssetObjectID = item.SelectedImageAssetObjectID,
					SelectedFilePath = item.SelectedFilePath,
					SuggestedFileName = item.SuggestedFileName
				}).ToArray();
			}
			else if (this.intermediateResults.SelectedTab == GenericImageSelectionTab.Unsplash)
			{
				await this.inlineProgress!.RunImmediateAsync(async () =>
				{
					foreach (var item in this.intermediateResults.SelectedItems ?? [])
					{
						await this.downloadAndRememberItem(item);
						// Called only after the download has finished, and only for Unsplash
						// items; it does not delay the next download.
						this.checkPingFireAndForgetUrl(item);
					}
				}, "Downloade Bilder…");
				this.realResults.Result.Results = this.intermediateResults.SelectedItems?.Select(item => new GenericImageSelectionResultItem
				{
					SelectedImageAssetObjectID = item.SelectedImageAssetObjectID,
					SelectedFilePath = item.SelectedFilePath,
					SuggestedFileName = item.SuggestedFileName
				}).ToArray();
			}
			else if (this.intermediateResults.SelectedTab == GenericImageSelectionTab.Imported)
			{
				// With AllowAssetOidReturnValue off, the caller receives only the file path and
				// the suggested name, never the asset ID.
				this.realResults.Result.Results = this.intermediateResults.SelectedItems?.Select(item => new GenericImageSelectionResultItem
				{
					SelectedImageAssetObjectID = this.Model.Parameters.AllowAssetOidReturnValue ? item.SelectedImageAssetObjectID : null,
					SelectedFilePath = item.SelectedFilePath,
					SuggestedFileName = item.SuggestedFileName
				}).ToArray();
			}
			else
			{
				throw new InvalidOperationException("Unbekannter Tab-Index.");
			}

			await Task.CompletedTask;
		}

		private async Task downloadAndRememberItem(ExtendedGenericImageSelectionResultItem item)
		{
			// Items without a download URL are left unchanged. This also applies to items already
			// downloaded, whose URL is cleared at the end of this method.
			if (string.IsNullOrEmpty(item.ImageDownloadUrl))
				return;

			LogAndTraceHelper.LogInfo($"Downloading image  from URL „{item.ImageDownloadUrl}“.");
			var SocketsHandler = new SocketsHttpHandler { AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate };
			using var client = new HttpClient(SocketsHandler);
			// A transfer that takes longer than 10 seconds throws, which ends the whole OK
			// attempt.
			client.Timeout = TimeSpan.FromSeconds(10);
			using var req = new HttpRequestMessage(HttpMethod.Get, item.ImageDownloadUrl);
			req.Headers.UserAgent.ParseAdd(WebFontsUserAgentController.DefaultUserAgent);
			// ResponseHeadersRead lets the body be streamed straight into the file instead of
			// being buffered in memory. A non-success status throws before any file is created.
			using var resp = await client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead);
			resp.EnsureSuccessStatusCode();
			var TempPath = ZspIOHelper.GetTempDirectory();
			// The file name comes from the current tick count and always gets a .jpg extension,
			// whatever format the server returns.
			var tempFilePath = TempPath.CombineFile($"img{DateTime.Now.Ticks}.jpg");
			await using (var fs = File.Create(tempFilePath.FullName))
			{
				await using var stream = await resp.Content.ReadAsStreamAsync();
				{
					await stream.CopyToAsync(fs).ConfigureAwait(false);
				}
			}

			// Registering the file with TemporaryFileManager hands its cleanup to that manager.
			// Clearing the URL afterwards marks the item as already fetched, so a retry will not
			// download it again.
			TemporaryFileManager.Instance.Remember(tempFilePath);
			item.SelectedFilePath = tempFilePath;
			item.ImageDownloadUrl = null;
		}

		private void checkPingFireAndForgetUrl(ExtendedGenericImageSelectionResultItem item)
		{
			// https://help.unsplash.com/en/articles/2511258-guideline-triggering-a-download
			// When your application downloads or otherwise uses (other than hot linking) a photo the photographer has indicated they want you to track, fire a GET request to the photo’s download_location parameter. For example: https://api.unsplash.com/photos/:id/download
			string? pingEventUrl = item.ImagePingEventUrl;
			if (string.IsNullOrEmpty(pingEventUrl))
				return;

			// Deliberately not awaited, so the result does not wait on this request. Because it
			// runs on the thread pool, it may finish after the dialog has closed.
			_ = Task.Run(async () =>
			{
				try
				{
					LogAndTraceHelper.LogInfo($"Pinging Unsplash URL „{pingEventUrl}“.");
					var SocketsHandler = new SocketsHttpHandler { AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate };
					using var client = new HttpClient(SocketsHandler);
					using var reqe = new HttpRequestMessage(HttpMethod.Get, pingEventUrl);
					// Sends the access key obtained by the ping in initiallyFill in the Client-ID
					// authorization scheme. The response is only logged; its status is never
					// checked.
					reqe.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Client-ID", this._unsplashAccessKey);
					reqe.Headers.UserAgent.ParseAdd(WebFontsUserAgentController.DefaultUserAgent);
					using var resp = await client.SendAsync(reqe, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false);
					var content = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
					LogAndTraceHelper.LogInfo($"Received result from Unsplash ({(int)resp.StatusCode}): „{content}“.");
				}
				catch (Exception Exception)
				{
					// fire-and-forget - do not brake anything
					LogAndTraceHelper.LogWarn(Exception, $"Unsplash ping failed for „{pingEventUrl}“.");
				}
			});
		}

		private async Task HidePopupCancel()
		{
			// Cancel is also blocked during downloads, matching the disabled buttons and the
			// hidden close button.
			if (this.isBusy)
				return;

			this.didOkOrCancel = true;

			// The flag is set first so that the Closed event raised by this cancel does not
			// re-enter through OnPopupClosed.
			await this.BlazoredModal.SafeCancelAsync();
		}

		private async Task OnPopupClosed()
		{
			// Handles closing through the popup's own close button, which bypasses the footer
			// buttons, so the modal still resolves as cancelled.
			if (!this.didOkOrCancel)
			{
				await this.HidePopupCancel();
			}
		}

		public async ValueTask DisposeAsync()
		{
			// If the component is torn down without OK or Cancel, the modal is cancelled here so
			// its caller is not left waiting for a result.
			if (!this.didOkOrCancel)
			{
				await this.HidePopupCancel();
			}
		}

		//--Rendering--

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Header, body and footer are delegates handed to the popup. The body and footer call
			// back into this component each time the popup renders, so they always read the
			// current state.
			RenderFragment<IPopupElementInfo> headerTemplate = context => header =>
			{
				header.AddMarkupContent(18, "Bilder auswählen");
			};

			RenderFragment<IPopupElementInfo> bodyTemplate = context => this.buildBody;
			RenderFragment<IPopupElementInfo> footerTemplate = context => this.buildFooter;

			builder.OpenComponent<RalvenorDxPopup>(0);
			builder.AddComponentParameter(1, "AllowResize", true);
			builder.AddComponentParameter(2, "Visible", true);
			builder.AddComponentParameter(3, "ShowHeader", true);
			builder.AddComponentParameter(4, "ShowFooter", true);
			// The close button is removed while a download is running, the same as the disabled
			// Cancel button.
			builder.AddComponentParameter(5, "ShowCloseButton", !this.isBusy);
			builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
			builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
			builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
			builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
			builder.AddComponentParameter(10, "Width", "min(90vw, 1280px)");
			builder.AddComponentParameter(11, "Height", "min(90vw, 980px)");
			builder.AddComponentParameter(12, "AllowDrag", true);
			builder.AddComponentParameter(13, "Scrollable", true);
			// Clicking outside does not close the popup, so only the footer buttons or the close
			// button end the dialog.
			builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
			builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, this.OnPopupClosed));
			builder.AddAttribute(17, "HeaderContentTemplate", headerTemplate);
			builder.AddAttribute(19, "BodyContentTemplate", bodyTemplate);
			builder.AddAttribute(80, "FooterContentTemplate", footerTemplate);
			builder.CloseComponent();
		}

		private void buildBody(RenderTreeBuilder body)
		{
			body.OpenElement(20, "div");
			body.AddAttribute(21, "id", "GenericSelectionComponent");
			body.AddAttribute(22, "class", "h-100");
			body.AddAttribute(23, "data-testid", "zp-dialog-image-selection");

			// While downloads run, the spinner replaces the tabs entirely and shows the progress
			// text passed to RunImmediateAsync.
			if (this.inlineProgress?.IsVisible == true)
			{
				body.OpenElement(24, "div");
				body.AddAttribute(25, "class", "h-100 d-flex align-items-center justify-content-center p-4");
				body.AddAttribute(26, "data-testid", "zp-dialog-image-selection-download-loading");
				body.OpenComponent<LoadingSpinner>(27);
				body.AddComponentParameter(28, "AlternativeText", this.inlineProgress.Text);
				body.CloseComponent();
				body.CloseElement();
			}
			else
			{
				RenderFragment tabPages = this.buildTabPages;

				body.OpenComponent<DxTabs>(29);
				body.AddComponentParameter(30, "CssClass", "zp-css-grid");
				body.AddComponentParameter(31, "Style", "--zp-grid-rows: auto 1fr;");
				// OnDemand rendering means a tab's child component is created only once that tab
				// is shown, so the captured component fields stay null for tabs never opened.
				body.AddComponentParameter(32, "RenderMode", TabsRenderMode.OnDemand);
				body.AddComponentParameter(33, "TabsPosition", TabsPosition.Top);
				body.AddComponentParameter(34, "ActiveTabIndex", this.activeTabIndex);
				// Tab changes go through the activeTabIndex setter, which also calls updateUi.
				body.AddComponentParameter(35, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, value => this.activeTabIndex = value));
				body.AddAttribute(36, "ChildContent", tabPages);
				body.CloseComponent();
			}

			body.CloseElement();
		}

		private void buildTabPages(RenderTreeBuilder tabs)
		{
			// Every page is always emitted, in the order of the TabIndex constants; hidden sources
			// are switched off with Visible rather than left out.
			tabs.OpenComponent<DxTabPage>(37);
			tabs.AddComponentParameter(38, "Text", "Mein PC");
			tabs.AddComponentParameter(39, "Visible", this.hasFromComputerTab);
			tabs.AddAttribute(40, "ChildContent", this.tabContent<ImageSelectionFromComputerComponent>(
				component => this.fromComputerComponent = (ImageSelectionFromComputerComponent)component));
			tabs.CloseComponent();

			tabs.OpenComponent<DxTabPage>(48);
			tabs.AddComponentParameter(49, "Text", "Lizenzfreie Bilder");
			tabs.AddComponentParameter(50, "Visible", this.hasFromOnlineTab);
			tabs.AddAttribute(51, "ChildContent", this.tabContent<ImageSelectionFromOnlineComponent>(
				component => this.fromOnlineComponent = (ImageSelectionFromOnlineComponent)component));
			tabs.CloseComponent();

			tabs.OpenComponent<DxTabPage>(59);
			tabs.AddComponentParameter(60, "Text", "Unsplash");
			tabs.AddComponentParameter(61, "Visible", this.hasFromUnsplashTab);
			tabs.AddAttribute(62, "ChildContent", this.tabContent<ImageSelectionFromUnsplashComponent>(
				component => this.fromUnsplashComponent = (ImageSelectionFromUnsplashComponent)component));
			tabs.CloseComponent();

			tabs.OpenComponent<DxTabPage>(70);
			tabs.AddComponentParameter(71, "Text", "Importierte Bilder");
			tabs.AddComponentParameter(72, "Visible", this.hasFromImportedTab);
			tabs.AddAttribute(73, "ChildContent", this.tabContent<ImageSelectionFromImportedComponent>(
				component => this.fromImportedComponent = (ImageSelectionFromImportedComponent)component));
			tabs.CloseComponent();
		}

		/// <summary>
		/// Wires any tab component to the same shared Model, intermediate results and the two
		/// callbacks. The reference capture stores the instance in the matching field whenever it
		/// is rendered.
		/// </summary>
		private RenderFragment tabContent<TComponent>(Action<object> captureReference) where TComponent : IComponent
		{
			return content =>
			{
				content.OpenComponent<TComponent>(0);
				content.AddComponentParameter(1, "Model", this.Model);
				content.AddComponentParameter(2, "Results", this.intermediateResults);
				content.AddComponentParameter(3, "NeedUpdateUi", EventCallback.Factory.Create<NeedUpdateUiEventArgs>(this, this.OnNeedUpdateUi));
				content.AddComponentParameter(4, "WantCloseWithOk", EventCallback.Factory.Create<WantCloseWithOkEventArgs>(this, this.OnWantCloseWithOk));
				content.AddComponentReferenceCapture(5, captureReference);
				content.CloseComponent();
			};
		}

		private void buildFooter(RenderTreeBuilder footer)
		{
			// "Kein Bild" is offered only when the parameters allow it. It closes with OK, sets
			// NoImage and returns no results.
			if (this.Model.Parameters.AllowNoImage)
			{
				footer.OpenElement(81, "button");
				footer.AddAttribute(82, "class", "btn btn-primary");
				footer.AddAttribute(83, "type", "button");
				footer.AddAttribute(84, "disabled", this.isBusy);
				footer.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.HidePopupOK(true)));
				footer.AddMarkupContent(86, "Kein Bild");
				footer.CloseElement();
			}

			footer.OpenElement(87, "button");
			footer.AddAttribute(88, "type", "button");
			footer.AddAttribute(89, "class", "btn btn-primary");
			footer.AddAttribute(90, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.HidePopupOK(false)));
			// OK follows canOK from updateUi, so it stays disabled until a tab has placed at least
			// one item into the shared result.
			footer.AddAttribute(91, "disabled", !this.canOK || this.isBusy);
			footer.AddContent(92, "OK");
			footer.CloseElement();

			footer.OpenElement(94, "button");
			footer.AddAttribute(95, "class", "btn btn-secondary");
			footer.AddAttribute(96, "disabled", this.isBusy);
			footer.AddAttribute(97, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.HidePopupCancel()));
			footer.AddContent(98, "Abbrechen");
			footer.CloseElement();
		}
	}
}
