/*
 * Shows a modal popup for editing one project folder. The folder is loaded by ID into a shared
 * model, and seven tab pages, each a child component, edit that same model. Validating the edit
 * context runs HandleValidationRequested: each page that has been rendered checks its input and
 * writes its data into the model, and then the folder validates itself. HidePopupOK then stores
 * the folder and closes the modal with the folder's ID, or it keeps the popup open and records the
 * error if storing throws. Cancel, the popup's close button and disposal all end in a modal
 * cancel, and didOkOrCancel keeps that from happening twice.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.UI.ProjectFolderEditing.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ExtraMenu;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.LicensingV17;

namespace NorvoFen.Main.Pages.UI.ProjectFolderEditing
{
    /// <summary>
    /// Builds its whole tree in code through BuildRenderTree. The fields below hold the state that
    /// must survive between renders and parameter updates.
    /// </summary>
    public sealed class ProjectFolderEditComponent : RalvenorComponentBase, IAsyncDisposable
    {
        [Inject] private MainFormContext Context { get; set; } = null!;

        // Parameter
        [Parameter]
        public int ProjectFolderId { get; set; }

        /// <summary>
        /// Only the Attributes value is acted on, in initializeActiveTab; any other value, or null,
        /// leaves the first tab active.
        /// </summary>
        [Parameter]
        public StartAtProjectFolderPage? StartAtPage { get; set; }

        /// <summary>
        /// Passed on unchanged to the attributes page as its InitialSearchText.
        /// </summary>
        [Parameter]
        public string? InitialAttributeSearchText { get; set; }

        // Unser Model
        private ProjectFolderEditComponentModel Model { get; } = new ProjectFolderEditComponentModel();
        // Unsere Results
        readonly ProjectFolderEditComponentResult results = new();

        // Blazor-Cruft, injected
        [CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = default!;

        // Controls
        private EditContext? editContext;
        /// <summary>
        /// Holds the messages this component adds during validation and after store failures. It
        /// belongs to editContext and is created together with it.
        /// </summary>
        private ValidationMessageStore? messageStore;
        /// <summary>
        /// References to the tab page components, filled by the reference captures in
        /// BuildRenderTree. Each stays null until its page has been rendered, which is why every
        /// use of them goes through a null-conditional call.
        /// </summary>
        private ProjectFolderEditAttributesComponent? attributesComponent;
        private ProjectFolderEditOpenGraphComponent? openGraphComponent;
        private ProjectFolderEditPageComponent? pageComponent;
        private ProjectFolderEditPermissionsComponent? permissionsComponent;
        private ProjectFolderEditFileComponent? fileComponent;
        private ProjectFolderEditExtendedComponent? extendedComponent;
        private ProjectFolderEditExtraMenuComponent? extraMenuComponent;

        // Tab-Control
        private bool showPermissions = false;
        /// <summary>
        /// Both flags are set once by initiallyFill and feed the Visible parameters of the
        /// Berechtigungen and Links tab pages.
        /// </summary>
        private bool showExtraMenu = false;
        /// <summary>
        /// Index of the selected tab. It is passed to DxTabs and written back through
        /// ActiveTabIndexChanged, so a re-render keeps the user's choice.
        /// </summary>
        private int activeTabIndex = 0;
        /// <summary>
        /// Makes initializeActiveTab run only once, so a later parameter update does not jump back
        /// to the start page.
        /// </summary>
        private bool activeTabInitialized = false;

        // Button press in progress
        private bool didOkOrCancel = false;

        /// <summary>
        /// Guards initiallyFill so the license and user checks run only on the first parameter set.
        /// </summary>
        private bool _initiallyFilled = false;

        private void updateUi()
        {
        }

        /// <summary>
        /// Gives the EditForm a fixed element id, here "ProjectFolderEditComponentForm".
        /// </summary>
        private const string formId = nameof(ProjectFolderEditComponent) + @"Form";

        /// <summary>
        /// Decides once which of the optional tabs are shown. The result must be known before
        /// initializeActiveTab runs, because the start index depends on showExtraMenu.
        /// </summary>
        private void initiallyFill()
        {
            if (_initiallyFilled) return;
            _initiallyFilled = true;

            WebProject project = MainHost.Instance.Project;

            // Permissions are offered only when the license has the user management feature. They
            // are then withdrawn again for a non-administrator or when user management is switched
            // off in the project settings.
            showPermissions = LicenseManager.Instance.HasFeature(FeatureTypes.UserManagement);
            if (showPermissions)
            {
                // The comparison with false holds only for a known user who is not an
                // administrator. With no current user, null == false is false, so the tab stays
                // visible.
                if (project.SettingsGeneral.CurrentUser?.IsAdministrator == false) showPermissions = false;
                if (project.SettingsGeneral.UserManagementDisabled) showPermissions = false;
            }

            // Show the menu?
            showExtraMenu = new ExtraMenuController(project).WantExtraMenu;
        }

        /// <summary>
        /// Chooses the starting tab and must run after initiallyFill, since the chosen index
        /// depends on whether the Links page is shown.
        /// </summary>
        private void initializeActiveTab()
        {
            if (activeTabInitialized) return;
            activeTabInitialized = true;

            if (StartAtPage == StartAtProjectFolderPage.Attributes)
            {
                // Tab order is Name, Links, Datei, Social Media, Attribute, Erweitert,
                // Berechtigungen, so Attribute is index 4 while Links is shown. With Links hidden
                // the code uses 3, one place earlier, because Links is the only page before
                // Attribute that can be hidden.
                activeTabIndex = showExtraMenu ? 4 : 3;
            }
        }

        /// <summary>
        /// Runs on every parameter update. Each step is guarded, so the flags, the start tab, the
        /// folder and the edit context are each set up only once for the component's lifetime.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            initiallyFill();
            initializeActiveTab();

            updateUi();

            if (Model.ProjectFolder == null)
            {
                // Loaded only while the model has no folder, so a later change of ProjectFolderId
                // keeps the folder already loaded. An unknown ID throws instead of leaving the
                // model without a folder.
                Model.ProjectFolder = MainHost.Instance.Project.PageManager.GetProjectFolderByID(this.ProjectFolderId)
                                      ?? throw new InvalidOperationException($"Projektordner mit ID {this.ProjectFolderId} nicht gefunden.");
            }

            // EditContext anlegen, wenn noch nicht vorhanden
            if (editContext == null)
            {
                // Created only once so the handler is subscribed a single time and the message
                // store stays tied to the same context that the EditForm receives.
                editContext = new EditContext(Model);
                editContext.OnValidationRequested += HandleValidationRequested;
                messageStore = new ValidationMessageStore(editContext);
            }
        }

        /// <summary>
        /// Called whenever the edit context is validated. The messages it leaves in messageStore
        /// make that validation fail, which is what stops HidePopupOK from being reached through a
        /// valid submit.
        /// </summary>
        void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
        {
            try
            {
                // Removes only this store's earlier messages, so each validation starts fresh
                // while messages from the data-annotations validator are left to it.
                messageStore?.Clear();

                // Prüfen
                attributesComponent?.CheckIsValid(messageStore);
                // Each rendered page adds its own problems to the shared store; pages whose tab
                // was never opened are skipped through their null references.
                openGraphComponent?.CheckIsValid(messageStore);
                pageComponent?.CheckIsValid(messageStore);
                permissionsComponent?.CheckIsValid(messageStore);
                fileComponent?.CheckIsValid(messageStore);
                extendedComponent?.CheckIsValid(messageStore);
                extraMenuComponent?.CheckIsValid(messageStore);

                // Daten der einzelnen Komponenten werden ans Model geschrieben
                attributesComponent?.SaveChanges();
                // Saving follows checking for every page and happens even when the checks above
                // added messages, so the model always carries the latest input before the folder
                // validates itself.
                openGraphComponent?.SaveChanges();
                pageComponent?.SaveChanges();
                permissionsComponent?.SaveChanges();
                fileComponent?.SaveChanges();
                extendedComponent?.SaveChanges();
                extraMenuComponent?.SaveChanges();

                // Daten prüfen
                try
                {
                    // Validate(true) reports problems by throwing ValidationException. Its message
                    // is attached to the Name field so that ValidationSummary can list it.
                    this.Model.ProjectFolder?.Validate(true);
                }
                catch (ValidationException validationException)
                {
                    messageStore?.Add(() => Model.ProjectFolder.Name, validationException.Message);
                }
            }
            catch (Exception ex)
            {
                // Any other failure is reported to the host and also turned into a validation
                // message, so the form still counts as invalid instead of the exception escaping
                // the event.
                MainHost.Instance.NotifyAboutException(ex);

                // Sicher anzeigen (falls das Layout schon zerstört sein sollte)
                messageStore?.Add(() => Model.ProjectFolder.Name, ex.Message);
            }
        }

        /// <summary>
        /// Stores the folder with all its information and closes the modal with a result carrying
        /// its ID; with no folder in the model the ID becomes 0.
        /// </summary>
        private async Task HidePopupOK()
        {
            // #E3018
            {
                try
                {
                    this.Model.ProjectFolder?.Store(StoreInformation.All);
                    results.ProjectFolderId = this.Model.ProjectFolder?.ID ?? 0;
                }
                catch (Exception ex)
                {
                    // On a store failure the popup stays open. The method returns before
                    // didOkOrCancel is set, so a later close still ends in a cancel.
                    MainHost.Instance.NotifyAboutException(ex);

                    // Sicher anzeigen (falls das Layout schon zerstört sein sollte)
                    messageStore?.Add(() => Model.ProjectFolder.Name, ex.Message);
                    return;
                }
            }

            // Set before closing so that the Closed callback and DisposeAsync, which may run after
            // the close, do not cancel the modal a second time.
            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(this.results));
        }

        /// <summary>
        /// Marks the popup as handled before cancelling, for the same reason as in HidePopupOK.
        /// </summary>
        private async Task HidePopupCancel()
        {
            didOkOrCancel = true;
            await BlazoredModal.SafeCancelAsync();
        }

        /// <summary>
        /// Handles a close that did not come from the footer buttons, such as the header's close
        /// button, and turns it into a cancel unless OK or Cancel already ended the modal.
        /// </summary>
        private async Task OnPopupClosed()
        {
            if (!didOkOrCancel)
            {
                await HidePopupCancel();
            }
        }

        /// <summary>
        /// Makes sure that a popup disposed without OK or Cancel still cancels its modal, so the
        /// modal always receives a result.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            if (!didOkOrCancel)
            {
                await HidePopupCancel();
            }
        }

        /// <summary>
        /// Called by the Name page through its NeedRebuildOthers callback. Only the file and
        /// extended pages rebuild their lists, and only once they have been rendered.
        /// </summary>
        void OnNeedRebuildOthers()
        {
            // Controls neu aufbauen
            fileComponent?.RebuildLists();
            extendedComponent?.RebuildLists();
        }

        /// <summary>
        /// Builds the popup by hand. The number in each builder call is the sequence number Blazor
        /// uses to match frames between renders, so each one stays fixed and is not reused.
        /// </summary>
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
            // A click outside does not close the popup, so it can be closed only through the
            // footer buttons or the close button, and each of these leads to OK or a cancel.
            builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
            builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
            // OnPopupClosed turns any close into a cancel unless OK or Cancel already ran.
            builder.AddComponentParameter(16, "Closed",
                EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

            RenderFragment<IPopupElementInfo> header = _ => headerBuilder =>
            {
                headerBuilder.AddMarkupContent(18, "Projektordner");
            };
            builder.AddAttribute(17, "HeaderContentTemplate", header);

            RenderFragment<IPopupElementInfo> body = _ => bodyBuilder =>
            {
                bodyBuilder.OpenElement(20, "div");
                bodyBuilder.AddAttribute(21, "class", "h-100");

                // The form gets this component's own editContext rather than a Model parameter, so
                // HandleValidationRequested and messageStore take part in its validation.
                bodyBuilder.OpenComponent<EditForm>(22);
                bodyBuilder.AddComponentParameter(23, "id", formId);
                bodyBuilder.AddComponentParameter(24, "EditContext", editContext);
                // A form submit that passes validation goes to the same HidePopupOK as the OK
                // button.
                bodyBuilder.AddComponentParameter(25, "OnValidSubmit",
                    EventCallback.Factory.Create<EditContext>(this, async _ => await HidePopupOK()));

                RenderFragment<EditContext> formContent = _ => formBuilder =>
                {
                    // Adds the model's data-annotation rules to the same edit context.
                    // ValidationSummary below lists those messages together with the ones this
                    // component adds.
                    formBuilder.OpenComponent<DataAnnotationsValidator>(27);
                    formBuilder.CloseComponent();

                    formBuilder.OpenComponent<ValidationSummary>(29);
                    formBuilder.CloseComponent();

                    formBuilder.OpenComponent<DxTabs>(31);
                    // On-demand rendering creates a page's content only when its tab is first
                    // opened, which leaves the matching reference field null until then.
                    formBuilder.AddComponentParameter(32, "RenderMode", TabsRenderMode.OnDemand);
                    formBuilder.AddComponentParameter(33, "TabsPosition", TabsPosition.Left);
                    formBuilder.AddComponentParameter(34, "ActiveTabIndex", activeTabIndex);
                    formBuilder.AddComponentParameter(35, "ActiveTabIndexChanged",
                        EventCallback.Factory.Create<int>(this, value => activeTabIndex = value));

                    RenderFragment tabPages = tabsBuilder =>
                    {
                        // Name
                        tabsBuilder.OpenComponent<DxTabPage>(37);
                        tabsBuilder.AddComponentParameter(38, "Text", "Name");
                        tabsBuilder.AddAttribute(39, "ChildContent", (RenderFragment)(pageBuilder =>
                        {
                            pageBuilder.OpenElement(40, "div");
                            pageBuilder.OpenComponent<ProjectFolderEditPageComponent>(41);
                            pageBuilder.AddComponentParameter(42, "ProjectFolderId", ProjectFolderId);
                            // Every page gets the same Model instance, so all pages edit one
                            // shared object that HidePopupOK later stores.
                            pageBuilder.AddComponentParameter(43, "Model", Model);
                            // Lets the Name page ask the file and extended pages to rebuild their
                            // lists after it changes something they depend on.
                            pageBuilder.AddComponentParameter(44, "NeedRebuildOthers",
                                EventCallback.Factory.Create(this, OnNeedRebuildOthers));
                            pageBuilder.AddComponentReferenceCapture(45,
                                reference => pageComponent = (ProjectFolderEditPageComponent)reference);
                            pageBuilder.CloseComponent();
                            pageBuilder.CloseElement();
                        }));
                        tabsBuilder.CloseComponent();

                        // Links
                        tabsBuilder.OpenComponent<DxTabPage>(47);
                        tabsBuilder.AddComponentParameter(48, "Text", "Links");
                        // Hidden unless the project wants the extra menu. That visibility is what
                        // shifts the Attribute index chosen in initializeActiveTab.
                        tabsBuilder.AddComponentParameter(49, "Visible", showExtraMenu);
                        tabsBuilder.AddAttribute(50, "ChildContent", (RenderFragment)(pageBuilder =>
                        {
                            pageBuilder.OpenElement(51, "div");
                            pageBuilder.OpenComponent<ProjectFolderEditExtraMenuComponent>(52);
                            pageBuilder.AddComponentParameter(53, "ProjectFolderId", ProjectFolderId);
                            pageBuilder.AddComponentParameter(54, "Model", Model);
                            pageBuilder.AddComponentReferenceCapture(55,
                                reference => extraMenuComponent = (ProjectFolderEditExtraMenuComponent)reference);
                            pageBuilder.CloseComponent();
                            pageBuilder.CloseElement();
                        }));
                        tabsBuilder.CloseComponent();

                        // Datei
                        tabsBuilder.OpenComponent<DxTabPage>(57);
                        tabsBuilder.AddComponentParameter(58, "Text", "Datei");
                        tabsBuilder.AddAttribute(59, "ChildContent", (RenderFragment)(pageBuilder =>
                        {
                            pageBuilder.OpenElement(60, "div");
                            pageBuilder.OpenComponent<ProjectFolderEditFileComponent>(61);
                            pageBuilder.AddComponentParameter(62, "ProjectFolderId", ProjectFolderId);
                            pageBuilder.AddComponentParameter(63, "Model", Model);
                            pageBuilder.AddComponentReferenceCapture(64,
                                reference => fileComponent = (ProjectFolderEditFileComponent)reference);
                            pageBuilder.CloseComponent();
                            pageBuilder.CloseElement();
                        }));
                        tabsBuilder.CloseComponent();

                        // Social Media
                        tabsBuilder.OpenComponent<DxTabPage>(66);
                        tabsBuilder.AddComponentParameter(67, "Text", "Social Media");
                        tabsBuilder.AddAttribute(68, "ChildContent", (RenderFragment)(pageBuilder =>
                        {
                            pageBuilder.OpenElement(69, "div");
                            pageBuilder.OpenComponent<ProjectFolderEditOpenGraphComponent>(70);
                            pageBuilder.AddComponentParameter(71, "ProjectFolderId", ProjectFolderId);
                            pageBuilder.AddComponentParameter(72, "Model", Model);
                            pageBuilder.AddComponentReferenceCapture(73,
                                reference => openGraphComponent = (ProjectFolderEditOpenGraphComponent)reference);
                            pageBuilder.CloseComponent();
                            pageBuilder.CloseElement();
                        }));
                        tabsBuilder.CloseComponent();

                        // Attribute
                        tabsBuilder.OpenComponent<DxTabPage>(75);
                        tabsBuilder.AddComponentParameter(76, "Text", "Attribute");
                        tabsBuilder.AddAttribute(77, "ChildContent", (RenderFragment)(pageBuilder =>
                        {
                            pageBuilder.OpenElement(78, "div");
                            pageBuilder.AddAttribute(79, "class", "h-100");
                            pageBuilder.OpenComponent<ProjectFolderEditAttributesComponent>(80);
                            pageBuilder.AddComponentParameter(81, "ProjectFolderId", ProjectFolderId);
                            pageBuilder.AddComponentParameter(82, "Model", Model);
                            // Carries the search text given to this popup into the attributes
                            // page.
                            pageBuilder.AddComponentParameter(83, "InitialSearchText", InitialAttributeSearchText);
                            pageBuilder.AddComponentReferenceCapture(84,
                                reference => attributesComponent = (ProjectFolderEditAttributesComponent)reference);
                            pageBuilder.CloseComponent();
                            pageBuilder.CloseElement();
                        }));
                        tabsBuilder.CloseComponent();

                        // Erweitert
                        tabsBuilder.OpenComponent<DxTabPage>(86);
                        tabsBuilder.AddComponentParameter(87, "Text", "Erweitert");
                        tabsBuilder.AddAttribute(88, "ChildContent", (RenderFragment)(pageBuilder =>
                        {
                            pageBuilder.OpenElement(89, "div");
                            pageBuilder.OpenComponent<ProjectFolderEditExtendedComponent>(90);
                            pageBuilder.AddComponentParameter(91, "ProjectFolderId", ProjectFolderId);
                            pageBuilder.AddComponentParameter(92, "Model", Model);
                            pageBuilder.AddComponentReferenceCapture(93,
                                reference => extendedComponent = (ProjectFolderEditExtendedComponent)reference);
                            pageBuilder.CloseComponent();
                            pageBuilder.CloseElement();
                        }));
                        tabsBuilder.CloseComponent();

                        // Berechtigungen
                        tabsBuilder.OpenComponent<DxTabPage>(95);
                        tabsBuilder.AddComponentParameter(96, "Text", "Berechtigungen");
                        // Visible only when initiallyFill allowed permissions for this license,
                        // user and project.
                        tabsBuilder.AddComponentParameter(97, "Visible", showPermissions);
                        tabsBuilder.AddAttribute(98, "ChildContent", (RenderFragment)(pageBuilder =>
                        {
                            pageBuilder.OpenElement(99, "div");
                            pageBuilder.OpenComponent<ProjectFolderEditPermissionsComponent>(100);
                            pageBuilder.AddComponentParameter(101, "ProjectFolderId", ProjectFolderId);
                            pageBuilder.AddComponentParameter(102, "Model", Model);
                            pageBuilder.AddComponentReferenceCapture(103,
                                reference => permissionsComponent = (ProjectFolderEditPermissionsComponent)reference);
                            pageBuilder.CloseComponent();
                            pageBuilder.CloseElement();
                        }));
                        tabsBuilder.CloseComponent();
                    };
                    formBuilder.AddAttribute(36, "ChildContent", tabPages);
                    formBuilder.CloseComponent();
                };
                bodyBuilder.AddAttribute(26, "ChildContent", formContent);

                bodyBuilder.CloseComponent();
                bodyBuilder.CloseElement();
            };
            builder.AddAttribute(19, "BodyContentTemplate", body);

            RenderFragment<IPopupElementInfo> footer = _ => footerBuilder =>
            {
                footerBuilder.OpenElement(105, "button");
                footerBuilder.AddAttribute(106, "type", "button");
                footerBuilder.AddAttribute(107, "class", "btn btn-primary");
                // A plain button outside the form, not a submit. It hands the edit context and
                // HidePopupOK to ValidateAndSubmitEditFormAsync from the base class, so validation
                // runs before storing.
                footerBuilder.AddAttribute(108, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    async () => await ValidateAndSubmitEditFormAsync(editContext, HidePopupOK)));
                footerBuilder.AddContent(109, "OK");
                footerBuilder.CloseElement();

                footerBuilder.AddMarkupContent(110, " ");

                // Also outside the form, so a click only runs HidePopupCancel, which marks the
                // popup as handled before cancelling.
                footerBuilder.OpenElement(111, "button");
                footerBuilder.AddAttribute(112, "class", "btn btn-secondary");
                footerBuilder.AddAttribute(113, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    async () => await HidePopupCancel()));
                footerBuilder.AddContent(114, "Abbrechen");
                footerBuilder.CloseElement();
            };
            builder.AddAttribute(104, "FooterContentTemplate", footer);

            builder.CloseComponent();
        }
    }
}
