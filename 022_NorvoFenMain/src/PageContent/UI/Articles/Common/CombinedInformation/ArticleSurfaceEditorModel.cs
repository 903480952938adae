/*
 * Shared state for one editor surface: the per-field entries, the edited style, a part provider, a
 * change callback and a parent style group.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation
{
    public sealed class ArticleSurfaceEditorModel
    {
        /// <summary>
        /// Get-only, so the list object itself never changes; callers change its contents instead.
        /// </summary>
        public List<FieldCreationAndExchangeCombinedInformation> ComponentInfos { get; } = new();

        public IArticleStyleLike Style { get; set; }

        public IDynamicDialogPartProvider Provider { get; set; }

        public EventCallback Changed { get; set; }

        public WebStyleFieldDefinitionStyleGroup ParentGroup { get; set; }
    }
}
