/*
 * Turns an article style, or a parent field group, into a list of field editors. Each time
 * parameters arrive, the parameters are copied into one long-lived model. The field definitions
 * are then picked: the parent group's children if a group is set, otherwise the style's own
 * definitions. One creation-and-exchange info is built per definition, and each info is rendered
 * as a dynamic field holder that shares the same model.
 */
using Microsoft.AspNetCore.Components;

using NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Main
{
    public sealed partial class ArticleSurfaceEditorComponent : RalvenorComponentBase
    {
        [Inject]
        private MainFormContext Context { get; set; } = null!;

        /// <summary>
        /// Created once per component instance, so every child holder keeps a reference to the same
        /// object across parameter updates.
        /// </summary>
        private ArticleSurfaceEditorModel Model { get; } = new ArticleSurfaceEditorModel();

        [Parameter]
        public IArticleStyleLike? Style { get; set; }

        [Parameter]
        public IDynamicDialogPartProvider? Provider { get; set; }

        [Parameter]
        public WebStyleFieldDefinitionStyleGroup? ParentGroup { get; set; }

        [Parameter]
        public EventCallback Changed { get; set; }

        private void updateUi()
        {
        }

        private void initiallyFill()
        {
            // the model is never re-created
            // only changed within one of its properties
            Model.Style = Style;
            Model.Provider = Provider!;
            Model.ParentGroup = ParentGroup;
            Model.Changed = Changed;

            // the rule:
            // if a parent group is set:
            // create all for all children
            // if a style is set:
            // create all for all its arguments
            // otherwise:
            // pretend the style has no children

            IList<WebStyleFieldDefinitionBase> webStyleFieldDefinitions = getFieldDefinitions(Model.Style);

            // Clearing before refilling keeps repeated parameter sets from piling up duplicate
            // infos.
            Model.ComponentInfos.Clear();

            Model.ComponentInfos.AddRange(FieldCreationAndExchangeCombinedInformationHelper.CreateAll(webStyleFieldDefinitions, Model));
        }

        private IList<WebStyleFieldDefinitionBase> getFieldDefinitions(IArticleStyleLike? style)
        {
            // With both inputs null, an empty list is returned and nothing is rendered.
            if (style is null && ParentGroup is null)
            {
                return new List<WebStyleFieldDefinitionBase>();
            }

            // The group takes precedence: if both a group and a style are set, only the group's
            // children are used.
            if (ParentGroup is not null)
            {
                return ParentGroup.GetChildren().ToArray();
            }

            if (style is null)
            {
                return new List<WebStyleFieldDefinitionBase>();
            }

            // A style whose FieldDefinitions is null is treated as having no fields.
            return style.FieldDefinitions ?? [];
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // This runs on every parameter set, not only the first, so the infos always match the
            // latest Style or ParentGroup.
            initiallyFill();
            updateUi();
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            if (Model.ComponentInfos.Any())
            {
                foreach (FieldCreationAndExchangeCombinedInformation componentInfo in Model.ComponentInfos)
                {
                    // The sequence numbers are fixed source positions, so they repeat on every
                    // loop pass.
                    __builder.OpenComponent<CoreOneDynamicFieldHolderComponent>(0);
                    __builder.AddComponentParameter(1, "Info", componentInfo);
                    __builder.AddComponentParameter(2, "Model", Model);
                    __builder.CloseComponent();
                }
            }
        }
    }
}
