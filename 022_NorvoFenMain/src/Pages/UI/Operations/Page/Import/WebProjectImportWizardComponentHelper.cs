/*
 * Holds the bindable state of the web project import wizard and opens the wizard as a modal
 * dialog. The model's text properties start as empty strings rather than null. Its Result object
 * is created once together with the model and cannot be replaced, so flags such as
 * WantRefreshPageTree are set on that one instance.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Pages.UI.Operations.Page.Import
{
    public sealed class WebProjectImportWizardComponentModel
    {
        public WebProjectImportWizardComponentState? CurrentState { get; set; }

        public string SourceProjectPath { get; set; } = string.Empty;

        public string ObjectIdPrefix { get; set; } = string.Empty;

        public bool IsBusy { get; set; }

        public bool IsCancelRequested { get; set; }

        public string ProgressHeadline { get; set; } = string.Empty;

        public string ProgressDetails { get; set; } = string.Empty;

        public string ResultHeadline { get; set; } = string.Empty;

        public string ErrorMessage { get; set; } = string.Empty;

        public string ErrorDetails { get; set; } = string.Empty;

        public WebProjectImportWizardComponentResult Result { get; } = new();
    }

    public sealed class WebProjectImportWizardComponentResult
    {
        public bool WantRefreshPageTree { get; set; }
    }

    public static class WebProjectImportWizardComponentHelper
    {
        /// <summary>
        /// An extension method on IModalService. It shows the wizard inside
        /// ModalRefCountGuard.GuardCallAsync with an empty title and the component's own layout,
        /// and completes only when the modal's result is available.
        /// </summary>
        public static async Task<ModalResult> ShowWebProjectImportWizardComponent(this IModalService modal)
        {
            return await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                var model = new ModalOptions
                {
                    UseCustomLayout = true
                };

                var reference = modal.Show<WebProjectImportWizardComponent>(
                    string.Empty,
                    model);

                var result = await reference.Result;

                return result;
            });
        }
    }
}
