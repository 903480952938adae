/*
 * Shows the backup settings dialog as a DevExpress popup that holds one edit form with four
 * left-hand tabs. Each tab is a child component that gets the same Model and results instances,
 * and its reference is captured into a field when it renders. When the form is validated, each
 * rendered tab first checks its input into the shared message store and then saves its changes.
 * After that the model-level check runs. OK validates the form and then asks every tab to store
 * the model before the modal closes with Ok(results). Cancel, closing the popup or disposing the
 * component each cancel the modal, unless OK or Cancel has already done so.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Backup.Configure.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.Backup.Configure
{
    public sealed class BackupConfigurationComponent : RalvenorComponentBase, IAsyncDisposable
    {
        #region Private + Public Members -----------------------------------------------------

        /// <summary>
        /// Supplied by the Blazored modal host. It is used to close or cancel this dialog.
        /// </summary>
        [CascadingParameter]
        private BlazoredModalInstance BlazoredModal { get; set; } = null!;

        [Inject]
        private MainFormContext Context { get; set; } = null!;

        /// <summary>
        /// A single instance is bound to the EditContext and passed to every tab, so all tabs edit
        /// the same object.
        /// </summary>
        private BackupConfigurationComponentModel Model { get; set; } = new();
        /// <summary>
        /// Passed to every tab and returned as the payload of ModalResult.Ok when the dialog is
        /// confirmed.
        /// </summary>
        private readonly BackupConfigurationComponentResult results = new();

        /// <summary>
        /// Set by reference capture when a tab's content renders. With on-demand tabs, a tab that
        /// has not been opened leaves its field null, and every ?. call below skips it.
        /// </summary>
        private BackupConfigurationGeneralComponent? generalComponent = null;
        private BackupConfigurationLocationComponent? locationComponent = null;
        private BackupConfigurationIntervalComponent? intervalComponent = null;
        private BackupConfigurationElementsComponent? elementsComponent = null;

        private EditContext? editContext = null;
        private ValidationMessageStore? messageStore = null;

        /// <summary>
        /// Set before closing through OK or Cancel, so OnPopupClosed and DisposeAsync do not cancel
        /// a second time.
        /// </summary>
        private bool didOkOrCancel = false;

        private const string formId = "ConfigureBackupForm";

        #endregion


        #region OnInitializedAsync -----------------------------------------------------------

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            // The null check creates the context and its store only once. The context wraps Model,
            // so a new Model would need a new context.
            if (editContext == null)
            {
                editContext = new EditContext(Model);
                // Hooks the tab and model checks into every EditContext.Validate call, including
                // the one made when the form is submitted.
                editContext.OnValidationRequested += HandleValidationRequested;
                messageStore = new ValidationMessageStore(editContext);
            }
        }

        #endregion


        #region Rendering --------------------------------------------------------------------

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RalvenorDxPopup>(0);
            builder.AddComponentParameter(1, "AllowResize", true);
            builder.AddComponentParameter(2, "Visible", true);
            builder.AddComponentParameter(3, "ShowHeader", true);
            builder.AddComponentParameter(4, "ShowFooter", true);
            builder.AddComponentParameter(5, "ShowCloseButton", true);
            builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
            builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
            builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
            builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
            builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
            builder.AddComponentParameter(11, "Height", "var(--zp-popup-min-height)");
            builder.AddComponentParameter(12, "AllowDrag", true);
            builder.AddComponentParameter(13, "Scrollable", true);
            builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
            builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
            // Routes closing through the header X into OnPopupClosed, so the modal caller still
            // gets a result.
            builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
            builder.AddAttribute(17, "HeaderContentTemplate",
                (RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(18, "Backup konfigurieren")));
            builder.AddAttribute(19, "BodyContentTemplate",
                (RenderFragment<IPopupElementInfo>)(_ => buildBody));
            // Sequence 66 follows the tab pages: four pages use seven numbers each, starting at
            // 35, 43, 51 and 59, which ends at 65.
            builder.AddAttribute(66, "FooterContentTemplate",
                (RenderFragment<IPopupElementInfo>)(_ => buildFooter));
            builder.CloseComponent();
        }

        private void buildBody(RenderTreeBuilder builder)
        {
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "h-100");

            builder.OpenComponent<EditForm>(22);
            builder.AddComponentParameter(23, "id", formId);
            builder.AddComponentParameter(24, "EditContext", editContext);
            // Submitting the form directly, for example with Enter, also reaches HidePopupOK once
            // validation passes.
            builder.AddComponentParameter(25, "OnValidSubmit",
                EventCallback.Factory.Create<EditContext>(this, async (EditContext e) => { await HidePopupOK(); }));
            builder.AddAttribute(26, "ChildContent", (RenderFragment<EditContext>)(_ => buildFormContent));
            builder.CloseComponent();

            builder.CloseElement();
        }

        private void buildFormContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DataAnnotationsValidator>(27);
            builder.CloseComponent();

            builder.OpenComponent<ValidationSummary>(29);
            builder.CloseComponent();

            builder.OpenComponent<DxTabs>(31);
            builder.AddComponentParameter(32, "RenderMode", TabsRenderMode.OnDemand);
            builder.AddComponentParameter(33, "TabsPosition", TabsPosition.Left);
            builder.AddAttribute(34, "ChildContent", (RenderFragment)buildTabPages);
            builder.CloseComponent();
        }

        private void buildTabPages(RenderTreeBuilder builder)
        {
            addTabPage<BackupConfigurationGeneralComponent>(builder, 35, "Backup", c => generalComponent = c);
            addTabPage<BackupConfigurationLocationComponent>(builder, 43, "Speicherort", c => locationComponent = c);
            addTabPage<BackupConfigurationIntervalComponent>(builder, 51, "Intervall", c => intervalComponent = c);
            addTabPage<BackupConfigurationElementsComponent>(builder, 59, "Elemente", c => elementsComponent = c);
        }

        /// <summary>
        /// Uses seven sequence numbers, from sequence to sequence+6. For the first tab that is 35
        /// to 41, so callers space the pages eight apart.
        /// </summary>
        private void addTabPage<TComponent>(RenderTreeBuilder builder, int sequence, string text, Action<TComponent> captureReference)
            where TComponent : IComponent
        {
            builder.OpenComponent<DxTabPage>(sequence);
            builder.AddComponentParameter(sequence + 1, "Text", text);
            builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(page =>
            {
                page.OpenComponent<TComponent>(sequence + 3);
                page.AddComponentParameter(sequence + 4, "Model", Model);
                page.AddComponentParameter(sequence + 5, "ModalResults", results);
                // The cast is safe because the captured component was opened as TComponent two
                // calls earlier.
                page.AddComponentReferenceCapture(sequence + 6, value => captureReference((TComponent)value));
                page.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void buildFooter(RenderTreeBuilder builder)
        {
            builder.OpenElement(67, "button");
            builder.AddAttribute(68, "type", "button");
            builder.AddAttribute(69, "class", "btn btn-primary");
            builder.AddAttribute(70, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, async () => { await ValidateAndSubmitEditFormAsync(editContext, HidePopupOK); }));
            builder.AddContent(71, "OK");
            builder.CloseElement();

            builder.OpenElement(73, "button");
            builder.AddAttribute(74, "class", "btn btn-secondary");
            builder.AddAttribute(75, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
            builder.AddContent(76, "Abbrechen");
            builder.CloseElement();
        }

        #endregion


        #region Helper methods ---------------------------------------------------------------

        /// <summary>
        /// Tabs whose content has not rendered are skipped, so only opened tabs write their state.
        /// </summary>
        private void storeModel()
        {
            generalComponent?.StoreModel();
            locationComponent?.StoreModel();
            intervalComponent?.StoreModel();
            elementsComponent?.StoreModel();
        }

        #endregion


        #region Event Handlers ---------------------------------------------------------------

        private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
        {
            try
            {
                // Clearing first keeps messages from an earlier attempt from blocking the form
                // after the input has been fixed.
                messageStore?.Clear();

                generalComponent?.CheckIsValid(messageStore);
                locationComponent?.CheckIsValid(messageStore);
                intervalComponent?.CheckIsValid(messageStore);
                elementsComponent?.CheckIsValid(messageStore);

                // Changes are saved only after every tab has added its messages, so one tab's
                // errors do not stop the others from being checked.
                generalComponent?.SaveChanges();
                locationComponent?.SaveChanges();
                intervalComponent?.SaveChanges();
                elementsComponent?.SaveChanges();

                try
                {
                    Model.Validate();
                }
                catch (ValidationException ex)
                {
                    // Model-level errors are attached to WantBackups so that the field-less
                    // ValidationSummary shows them. Any message in the store makes validation
                    // fail, which blocks OnValidSubmit.
                    messageStore?.Add(() => Model.WantBackups, ex.Message);
                }
            }
            catch (Exception ex)
            {
                // An unexpected failure is reported and also turned into a message, so the dialog
                // stays open instead of closing.
                MainHost.Instance.NotifyAboutException(ex);

                messageStore?.Add(() => Model.WantBackups, ex.Message);
            }
        }

        private async Task HidePopupOK()
        {
            try
            {
                storeModel();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);

                // On failure the method returns before the flag is set and CloseAsync runs, so the
                // dialog stays open with the error.
                messageStore?.Add(() => Model.WantBackups, ex.Message);
                return;
            }

            // The flag is set before awaiting the close so that the Closed callback fired by the
            // close does not cancel the result.
            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(results));
        }

        private async Task HidePopupCancel()
        {
            didOkOrCancel = true;
            await BlazoredModal.SafeCancelAsync();
        }

        private async Task OnPopupClosed()
        {
            // Only closing through the header X reaches this branch, because OK and Cancel set the
            // flag first.
            if (!didOkOrCancel)
            {
                await HidePopupCancel();
            }
        }

        public async ValueTask DisposeAsync()
        {
            // If the component is torn down without OK or Cancel, the modal is still cancelled so
            // the caller's awaited result completes.
            if (!didOkOrCancel)
            {
                await HidePopupCancel();
            }
        }

        #endregion
    }
}
