/*
 * Progress page of the link-check wizard: a centered loading spinner whose text starts as
 * "Überprüfen…" and can be replaced through SetProgressTextAsync. After the first render it raises
 * NeedUpdateUi once and awaits it, so the parent can refresh its part of the wizard.
 */
using System.Threading.Tasks;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.HyperLinkChecking.Content
{
    public sealed partial class CheckHyperLinksWizardProgressComponent : RalvenorComponentBase
    {
        [Inject]
        MainFormContext Context { get; set; }

        [Parameter]
        public CheckHyperLinksWizardComponentModel Model { get; set; }

        [Parameter]
        public EventCallback NeedUpdateUi { get; set; }

        /// <summary>
        /// Shown as the spinner's AlternativeText; only SetProgressTextAsync changes it.
        /// </summary>
        string progressText = "Überprüfen…";

        /// <summary>
        /// Public so that code holding a reference to this component can push new text. InvokeAsync
        /// runs StateHasChanged on the component's dispatcher, which lets callers outside that
        /// context use it.
        /// </summary>
        public Task SetProgressTextAsync(string text)
        {
            this.progressText = text;
            return InvokeAsync(StateHasChanged);
        }

        async Task updateUi()
        {
            // Because the callback is awaited, _insideUpdateUi stays set until the parent's
            // handler has finished. Any updateUi call made before then returns at once.
            if (_insideUpdateUi)
                return;
            _insideUpdateUi = true;
            try
            {
                await NeedUpdateUi.InvokeAsync();
            }
            finally
            {
                _insideUpdateUi = false;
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
                // Runs only for the first render; later renders leave the parent alone.
                await updateUi();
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

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
#pragma warning disable 1998
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100");
            __builder.OpenComponent<NorvoFen.Main.UI.Shared.LoadingSpinner>(2);
            __builder.AddComponentParameter(3, "AlternativeText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(progressText));
            __builder.CloseComponent();
            __builder.CloseElement();
#pragma warning restore 1998
        }
    }
}
