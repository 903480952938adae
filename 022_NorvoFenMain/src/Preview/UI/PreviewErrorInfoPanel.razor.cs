/*
 * Shows the error that occurred while building the preview page, or a loading indicator until the
 * data step has run. On every parameter update the component fills the shared preview context with
 * a default message when it holds none, marks itself loaded and asks for a re-render.
 * BuildRenderTree then shows a red alert with the message and, when present, the error details.
 * Both texts are passed through ExtractMessage before display.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Threading.Tasks;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Preview.UI
{
    /// <summary>
    /// Panel welches die Fehlermeldung beim Erstellen der aktuell eingestellten Seite anzeigt
    /// oder aber anzeigt das die Seite im Wartezustand ist.
    /// </summary>
    public class PreviewErrorInfoPanel : MainComponentRootPanelsBase
    {
        /// <summary>
        /// Shared window state; PreviewErrorMessage and PreviewErrorDetails are read from it on
        /// every render, and the message may also be written here.
        /// </summary>
        [Inject] MainFormContext Context { get; set; }
        /// <summary>
        /// Stays false until the first loadData finishes and is never reset, so only the first
        /// render shows the Loading component.
        /// </summary>
        private bool _isLoaded;

        public override async Task SetParametersAsync(ParameterView parameters)
        {
            // The base call runs first so incoming parameters are applied before loadData reads
            // the context. SetParametersAsync runs on each parameter update, so loadData repeats
            // every time.
            await base.SetParametersAsync(parameters);
            await this.loadData();
        }
        private async Task loadData()
        {
            if (string.IsNullOrEmpty(this.Context.PagesAndPreview.PreviewErrorMessage))
            {
                // The default is written into the shared context, not a local, so other readers of
                // Context see it too; both null and "" are replaced.
                this.Context.PagesAndPreview.PreviewErrorMessage = "Es ist ein Fehler aufgetreten.";
            }
            this._isLoaded = true;
            // InvokeAsync schedules the re-render on the renderer's synchronization context.
            await InvokeAsync(StateHasChanged);
        }
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (this._isLoaded)
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "alert alert-danger m-3");
                __builder.AddMarkupContent(2, "<h1>Fehler beim Erstellen der Seite</h1>\r\n\r\n\t\t\t");
                __builder.OpenElement(3, "div");
                __builder.AddAttribute(4, "class", "mt-4");
                __builder.OpenElement(5, "div");
                // AddContent with a string renders encoded text, so any markup inside the
                // extracted message shows as plain text.
                __builder.AddContent(6, NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling.RenderScriptNotifyException.ExtractMessage(this.Context.PagesAndPreview.PreviewErrorMessage));
                __builder.CloseElement();
                __builder.CloseElement();
                // The details block is emitted only for a non-empty details string; otherwise the
                // alert holds just the heading and the message.
                if (!string.IsNullOrEmpty(this.Context.PagesAndPreview.PreviewErrorDetails))
                {
                    __builder.OpenElement(7, "div");
                    __builder.AddAttribute(8, "class", "mt-4");
                    __builder.OpenElement(9, "div");
                    __builder.AddContent(10, NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling.RenderScriptNotifyException.ExtractMessage(this.Context.PagesAndPreview.PreviewErrorDetails));
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
            else
            {
                // Sequence 11 is separate from the alert branch's 0 to 10, so the diff treats the
                // two branches as different content.
                __builder.OpenComponent<NorvoFen.Main.UI.Shared.Loading>(11);
                __builder.CloseComponent();
            }
        }
    }
}
