/*
 * Connects TokenEditComponent to one field's core values dictionary through TokenEditController.
 * When the component initializes, it collects the distinct tokens across the host's current
 * project once and passes them as suggestions. Value reads the stored tokens. Each assignment
 * stores a new model and raises ValueChanged, with no equality check at this level.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TokenEdit;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TokenEdit
{
    public sealed class TokenEditDataInputComponent : DataInputComponentBase
    {
        /// <summary>
        /// Starts empty so a render before initialization completes passes an empty array rather
        /// than null.
        /// </summary>
        private string[] tokens = [ ];

        private WebStyleFieldDefinitionTokenEdit? RealFieldDefinition => (WebStyleFieldDefinitionTokenEdit?)Info?.FieldDefinition;

        [Parameter]
        public IEnumerable<string> Value
        {
            get
            {
                // A null dictionary is replaced by an empty one, and a model with no tokens reads
                // as an empty sequence.
                return
                    TokenEditController.GetModel(GetCoreValuesDictionary() ?? [ ], GetFieldDefinitionName()).Tokens ??
                    [ ];
            }
            set
            {
                // The tokens are copied into a new array with ToArray, so the stored model does
                // not keep the caller's sequence.
                TokenEditModel model = new TokenEditModel { Tokens = value.ToArray() };

                TokenEditController.PutModel(GetCoreValuesDictionary() ?? [ ], GetFieldDefinitionName(), model);

                ValueChanged.InvokeAsync(value);
            }
        }
        [Parameter] public EventCallback<IEnumerable<string>> ValueChanged { get; set; }
        [Inject] private MainFormContext Context { get; set; } = null!;

        protected override async Task OnInitializedAsync()
        {
            // Suggestions are gathered only at initialization and are not refreshed on later
            // parameter changes.
            tokens = TokenEditController.GetAllDistinctTokens(MainHost.Instance.Project).ToArray();
            await base.OnInitializedAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<TokenEditComponent>(0);
            __builder.AddComponentParameter(1, "Tokens", (string[])(tokens));
            // A missing field definition gives a null placeholder.
            __builder.AddComponentParameter(2, "PlaceholderText", (string)(RealFieldDefinition?.PlaceholderText));
            __builder.AddComponentParameter(3, "Value", Value);
            // Tag edits flow back through the Value setter into the dictionary.
            __builder.AddComponentParameter(4, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.IEnumerable<string>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Value = __value, Value)));
            __builder.CloseComponent();
        }
    }
}
