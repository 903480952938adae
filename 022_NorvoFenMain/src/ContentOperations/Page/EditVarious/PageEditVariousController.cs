using System.Threading.Tasks;
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Websites.UI.Configuration;

namespace NorvoFen.Main.ContentOperations.Page.EditVarious
    {
    /// <summary>
    /// Opens the project settings inline in the mode for a single page element.
    /// </summary>
    internal sealed class PageEditVariousController
        {
        private readonly IModalService _modal;

        public PageEditVariousController(IModalService modal)
            {
            this._modal = modal;
            }

        /// <summary>
        /// * <paramref name="contextPageId"/> kann auch 0 sein (wird von der Seite bezogen, auf der die Einstellungen dann später gelten sollen).
        /// </summary>
        public Task<ConfigureWebProjectComponentResult> EditSearchField(int contextPageId) => showInlineComponent(ConfigureWebProjectInlineEditingMode.SearchField, contextPageId);

        /// <summary>
        /// * <paramref name="contextPageId"/> kann auch 0 sein (wird von der Seite bezogen, auf der die Einstellungen dann später gelten sollen).
        /// </summary>
        public Task<ConfigureWebProjectComponentResult> EditBreadCrumb(int contextPageId) => showInlineComponent(ConfigureWebProjectInlineEditingMode.Breadcrumb, contextPageId);

        /// <summary>
        /// * <paramref name="contextPageId"/> kann auch 0 sein (wird von der Seite bezogen, auf der die Einstellungen dann später gelten sollen).
        /// </summary>
        public Task<ConfigureWebProjectComponentResult> EditExtraMenu(int contextPageId) => showInlineComponent(ConfigureWebProjectInlineEditingMode.ExtraMenu, contextPageId);

        /// <summary>
        /// * <paramref name="contextPageId"/> kann auch 0 sein (wird von der Seite bezogen, auf der die Einstellungen dann später gelten sollen).
        /// </summary>
        public Task<ConfigureWebProjectComponentResult> EditFreewareLink(int contextPageId) => showInlineComponent(ConfigureWebProjectInlineEditingMode.Footer, contextPageId);

        /// <summary>
        /// Zeigt die Einstellungen im angegebenen Modus an; liefert <c>null</c> bei Abbruch.
        /// </summary>
        private async Task<ConfigureWebProjectComponentResult> showInlineComponent(ConfigureWebProjectInlineEditingMode mode, int contextPageId)
            {
            // The last argument is passed as null in every mode.
            ModalResult modalResult = await ConfigureWebProjectComponentHelper.ShowInlineWebProjectConfigurationComponent(this._modal, mode, contextPageId, null);
            // Null signals a cancelled dialog; callers must check for it before reading the
            // result.
            return modalResult.Cancelled ? null : modalResult.GetData<ConfigureWebProjectComponentResult>();
            }
        }
    }
