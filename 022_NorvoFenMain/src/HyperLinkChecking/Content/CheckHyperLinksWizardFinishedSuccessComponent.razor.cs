/*
 * Final page of the link-check wizard for a run with no broken links. It shows a success message,
 * states how many URL exclusions are defined and offers a button to edit them. No exclusion data
 * is kept in a field: each read builds a new LinkCheckingController over
 * MainHost.Instance.Project, so a render reflects the values read at that moment. Editing opens
 * the exclusions modal, writes the returned wildcards through a controller, invalidates the
 * project's link-checking persistence manager, shows a toast and re-renders.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using Blazored.Toast;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.Persisting;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.HyperLinkChecking.Content
{
    public sealed partial class CheckHyperLinksWizardFinishedSuccessComponent : RalvenorComponentBase
    {
        [Inject]
        MainFormContext Context { get; set; }

        [Parameter]
        public CheckHyperLinksWizardComponentModel Model { get; set; }

        [Parameter]
        public EventCallback NeedUpdateUi { get; set; }

        void updateUi()
        {
            // _insideUpdateUi stays set only while NeedUpdateUi.InvokeAsync is being called; an
            // updateUi call arriving in that time returns at once.
            if (_insideUpdateUi)
                return;
            _insideUpdateUi = true;
            try
            {
                NeedUpdateUi.InvokeAsync();
            }
            finally
            {
                _insideUpdateUi = false;
            }
        }

        bool HasExcludesDefined
        {
            get
            {
                // A fresh controller on every access, so a read after EditExclusionsAsync goes
                // through a new controller rather than one built earlier.
                var controller = new LinkCheckingController(null, MainHost.Instance.Project);
                return controller.HasExcludeWildcardsDefined;
            }
        }

        int DefinedExcludesCount
        {
            get
            {
                var controller = new LinkCheckingController(null, MainHost.Instance.Project);
                return controller.ExcludeWildcardsCount;
            }
        }

        string exclusionsButtonText
        {
            get
            {
                // Example: with 3 exclusions the button reads "Ausschlüsse (3)"; with none it
                // reads "Ausschlüsse (0)".
                return $"Ausschlüsse ({DefinedExcludesCount})";
            }
        }

        private bool _modelFilled = false;
        private bool _insideUpdateUi = false;

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            checkFillModel();
        }


        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);

            if (firstRender)
            {
                // After the first render only, asks the parent to refresh its part of the wizard.
                updateUi();
            }
        }

        private void checkFillModel()
        {
            if (this.Model == null)
                return;
            if (_modelFilled)
                return;
            _modelFilled = true;
        }

        async Task EditExclusionsAsync()
        {
            var controller = new LinkCheckingController(null, MainHost.Instance.Project);
            var r = await CheckHyperLinksExclusionsEditComponentHelper.ShowCheckHyperLinksExclusionsEditComponentIntelli(Modal, controller.ExcludeWildcards);
            // A null result leaves the exclusions untouched and skips the invalidation, the toast
            // and the re-render.
            if (r == null)
                return;

            // Assigning the returned wildcards to the controller's ExcludeWildcards is the only
            // step here that hands them on.
            controller.ExcludeWildcards = r.Wildcards;

            var mgr = new LinkCheckingPersistanceManager(MainHost.Instance.Project.BaseFolderPath);
            // Invalidate runs on a manager built for the project's BaseFolderPath, after the new
            // wildcards have been assigned.
            mgr.Invalidate();

            Toast.ShowSuccess("URL-Ausschlüsse wurden gespeichert.");
            // InvokeAsync schedules StateHasChanged on the component's dispatcher. The re-render
            // reads the count again, so the text and the button label change together.
            await InvokeAsync(StateHasChanged);
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
#pragma warning disable 1998
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100");
            __builder.AddMarkupContent(2, "<i class=\"display-1 text-success bi bi-check-circle\"></i>\r\n\t");
            __builder.AddMarkupContent(3, "<h3>Alle Links sind in Ordnung</h3>");
            if (HasExcludesDefined)
            {
                // Exactly one exclusion gets the fixed singular sentence. Any other count gets the
                // plural sentence with the number inserted; for example 4 gives "Sie haben 4
                // URL-Ausschlüsse definiert".
                if (DefinedExcludesCount == 1)
                {
                    __builder.AddMarkupContent(4, "<p>Sie haben 1 URL-Ausschluss definiert. Manche Links wurden deshalb möglicherweise nicht überprüft.</p>");
                }
                else
                {
                    __builder.OpenElement(5, "p");
                    __builder.AddContent(6, "Sie haben ");
                    __builder.AddContent(7, DefinedExcludesCount);
                    __builder.AddMarkupContent(8, " URL-Ausschlüsse definiert. Manche Links wurden deshalb möglicherweise nicht überprüft.");
                    __builder.CloseElement();
                }
            }
            __builder.OpenElement(9, "button");
            __builder.AddAttribute(10, "type", "button");
            __builder.AddAttribute(11, "class", "btn btn-outline-secondary");
            __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(12, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, EditExclusionsAsync));
            __builder.AddContent(13, exclusionsButtonText);
            __builder.CloseElement();
            __builder.CloseElement();
#pragma warning restore 1998
        }
    }
}
