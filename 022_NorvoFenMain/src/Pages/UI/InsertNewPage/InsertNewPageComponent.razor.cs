using System;
using System.Threading;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.UI.InsertNewPage.Helper;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.UI.InsertNewPage
{
    /// <summary>
    /// Popup to insert a new page - dialog code and helpers.
    /// </summary>
    public sealed partial class InsertNewPageComponent : RalvenorComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Starts as true so the popup cannot be closed until one of the selection lists reports
        /// that its filling has finished.
        /// </summary>
        private bool _isProcessing = true;
        
        private string errorMessage;
		private bool didOkOrCancel;
		private int? pageId;
		const int PageNameMaxLength = 255;
        private int activeTab = 0;
        const string formId = "InsertNewPageForm";

        // Model for popup
		private InsertNewPageModel Model { get; } = new();
        private sealed class InsertNewPageModel
        {
			private string pageName; 
			public string PageName 
			{
				get
				{
					return pageName;
				}
				set
				{
					// The setter trims and cuts the name to 255 characters, so the model never
					// holds a longer value than the text box allows.
					pageName = LimitLength(value, PageNameMaxLength);
				}
			}

			public string PageStructureName { get; set; }

			public int MruExistingPageId { get; set; }
        }

        [Inject] private MainFormContext Context { get; set; }

        [CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } 

		/// <summary>
		/// ID of the parent page in page tree.
		/// </summary>
		[Parameter] 
        public int ParentPageId { get; set; }

        /// <summary>
        /// ID of folder in page tree.
        /// </summary>
        [Parameter]
        public int ProjectFolderId { get; set; }

        /// <summary>
        /// Result of the dialog.
        /// </summary>
        private readonly InsertNewPageComponentResult results = new();

        /// <inheritdoc />
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }

        /// <inheritdoc />
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
        }

        /// <inheritdoc />
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            if (firstRender)
            {
                // Focuses the name field only once, after the first render, when the DOM element
                // exists.
                await JSRuntime.InvokeAsync<string>("focusEditor");
            }
        }

        /// <summary>
        /// Cancel the popup.
        /// </summary>
        private async Task HidePopupCancel()
        {
	        didOkOrCancel = true;
	        await BlazoredModal.SafeCancelAsync();
		}
        
        /// <summary>
        /// Store new data.
        /// </summary>
        private async Task Store()
        {
            // Validate
            if (!isValid())
            {
                // Returns without closing; isValid has set errorMessage, which the form shows.
                return;
            }

			var project = MainHost.Instance.Project!;

            // Mark as processing
            _isProcessing = true;
            await InvokeAsync(StateHasChanged);
            
            // Runs the whole insert on the renderer's synchronization context, so the
            // StateHasChanged calls and the modal close happen on the UI thread.
            await InvokeAsync(async () =>
            {
	            try
	            {
	                // Create a new page - throw exception on error.
					WebPage page;
		            // A parent id equal to the folder id, or zero or less, means the page goes
		            // straight under the project folder instead of under a page.
		            if (ProjectFolderId == ParentPageId || ParentPageId <= 0)
		            {
						var folder = project.PageManager.GetProjectFolderByID(ProjectFolderId);
						if (folder == null)
						{
							throw new Exception("Parent project folder not found.");
						}
						page = WebPageManager.FactorNewPage(folder);
						// Appends after the last sibling, for example after children at positions
						// 1 to 4 the new page gets 5.
						page.OrderPosition = project.PageManager.GetMaxChildPosition(folder) + 1;
		            }
		            else
		            {
						var parentPage = project.PageManager.GetPageByID(ParentPageId);
						if (parentPage == null)
						{
							throw new Exception("Parent page not found.");
						}
						page = WebPageManager.FactorNewPage(parentPage);
						page.OrderPosition = project.PageManager.GetMaxChildPosition(parentPage) + 1;
				    }

					// Set the new page name.
					page.Name = WebPageValueCalculationController.SanitizePageName(LimitLength(Model.PageName, PageNameMaxLength));

					// Store the selected page structure.
					if (activeTab == 0)
					{
						// Tab index 0 is the template tab; the helper stores the page itself and
						// reports progress through the loading panel.
						await PageStructuresMaterializationHelper.MaterializePageStructureAndStorePageAsync(project, page, Model.PageStructureName, RunModalInternalLongProgressAsync);
					}

					// Store/Clone the selected page.
					else if (activeTab == 1)
					{
						// The target parent passed here follows the same folder-or-page rule as
						// above.
						PageDuplicateForNewPageHelper.ClonePage(project, page, ProjectFolderId == ParentPageId || ParentPageId <= 0 ? ProjectFolderId : ParentPageId, Model.MruExistingPageId, ProjectFolderId);
					}
					else
					{
						throw new Exception("Invalid tab.");
					}

                    // Gets from parent the readers/writers and store.
			        project.PageManager.PushSubPagePermissionDown(
				        page, 
				        project.SettingsGeneral.CurrentUser, 
				        true,
				        StoreInformation.All
				        );

		            pageId = page.ID;
	            }
	            catch (Exception ex)
	            {
		            MainHost.Instance.NotifyAboutException(ex);
		            // On error the dialog stays open; finally still clears the processing flag so
		            // the user can retry or cancel.
		            return;
	            }
	            finally
	            {
	                // Marked as NOT processing
	                _isProcessing = false;
	                await InvokeAsync(StateHasChanged);
	            }
	            
				// Close
				didOkOrCancel = true;
				// Only reached on success, so pageId is set here.
				await BlazoredModal.CloseAsync(ModalResult.Ok(new InsertNewPageComponentResult{PageId = pageId.GetValueOrDefault()}));
            });
        }

		/// <summary>
		/// Validate.
		/// </summary>
	    private bool isValid()
	    {
		    if (string.IsNullOrWhiteSpace(Model.PageName))
		    {
			    errorMessage = "Bitte geben Sie einen Seitennamen ein.";
			    return false;
		    }

			if (activeTab == 0 && string.IsNullOrEmpty(Model.PageStructureName))
		    {
			    errorMessage = "Bitte wählen Sie eine Seitenvorlage aus.";
			    return false;
		    }
			
			// Zero or less counts as no page chosen in the copy tab.
			if (activeTab == 1 && Model.MruExistingPageId <= 0)
		    {
			    errorMessage = "Bitte wählen Sie eine Seite aus.";
			    return false;
		    }
			
	        errorMessage = null;
	        return true;
	    }

		/// <summary>
		/// Run with loading panel (for local, no state change on self/model).
		/// </summary>
		private static async Task<ShellLongProgressResult> RunModalInternalLongProgressAsync(Func<CancellationToken, Task> worker, string text)
		{
			// The panel appears only if the work takes longer than 300 milliseconds.
			ShellLongProgressResult result = await ShellLongProgressRunner.RunWithPanelAsync(
			worker,
			_ =>  Task.CompletedTask, // this is enough for local/no state change				
			()  =>  Task.CompletedTask, // Don't request clearing this panel, don't change state here, but just continue
            text,
            false, 
            TimeSpan.FromMilliseconds(300)
            );
            return result;
		}

		/// <summary>
		/// Popup window is closing.
		/// </summary>
        private void OnPopupClosing(PopupClosingEventArgs e)
        {
            // Blocks closing by the header button while a list is still filling or an insert is
            // running.
            e.Cancel = _isProcessing;
        }

		/// <summary>
		/// Dialog is closed.
		/// </summary>
        private async Task OnPopupClosed()
        {
	        // Closing by the popup's own button skips HidePopupCancel, so the modal is cancelled
	        // here to return a result to the caller.
	        if (!didOkOrCancel)
	        {
				await HidePopupCancel();
	        }
        }

        /// <summary>
        /// Filling of the page structure selection did finish.
        /// </summary>
        private async Task OnPageStructureSelectProcessingFinished()
        {
	        _isProcessing = false;
	        await Task.CompletedTask;
        }

        /// <summary>
        /// Filling of the existing page selection did finish.
        /// </summary>
        private async Task OnLruExistingPageSelectProcessingFinished()
        {
	        _isProcessing = false;
	        await Task.CompletedTask;
        }
        
        /// <inheritdoc />
        public async ValueTask DisposeAsync()
        {
	        // Guarantees the awaiting caller gets a cancel result when the component goes away
	        // without OK or cancel.
	        if (!didOkOrCancel)
	        {
				await HidePopupCancel();
	        }
        }
        
		/// <summary>
		/// Set the max allowed length.
		/// </summary>
		static string LimitLength(string text, int maxLength)
		{
			string limited = ProducerStringHelper.Trim(text);
			// Null or empty input is returned unchanged.
			if (string.IsNullOrEmpty(limited))
			{
				return limited;
			}
			else if (limited.Length > maxLength)
			{
				return limited.Substring(0, maxLength);
			}
			else
			{
				return limited;
			}
		}
	}
}
