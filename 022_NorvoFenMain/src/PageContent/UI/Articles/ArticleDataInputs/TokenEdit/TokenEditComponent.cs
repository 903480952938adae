/*
 * Wraps a DevExpress DxTagBox that edits a list of string tags. The Tokens parameter becomes the
 * list of suggested items, custom tags may also be typed, and the selected tags bind two-way to
 * Value. The Value setter stores the new tags and raises ValueChanged only when their content
 * differs as JSON from the current tags.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TokenEdit;
using NorvoFen.RuntimeBase.Sys;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TokenEdit
{
    public sealed class TokenEditComponent : RalvenorComponentBase
    {
        /// <summary>
        /// Wraps each token in an object because the tag box reads both display text and value from
        /// a named property.
        /// </summary>
        private sealed class TagBoxItemModel
        {
            public required string Value { get; init; }
        }

        /// <summary>
        /// Rebuilt from Tokens on every parameter set. It stays null when Tokens is null.
        /// </summary>
        private TagBoxItemModel[] data = null!;

        [Parameter] public string[] Tokens { get; set; } = null!;
        [Parameter] public string PlaceholderText { get; set; } = null!;

        /// <summary>
        /// Starts empty so Tags never receives null before a value is bound.
        /// </summary>
        private IEnumerable<string> _value = [ ];

        [Parameter] public IEnumerable<string> Value
        {
            get { return _value; }
            set 
            {
                // Comparing content rather than references means a new sequence holding the same
                // strings neither replaces the field nor raises ValueChanged.
                if (!NorvoFenJsonHelper.EqualsAsJson(_value, value))
                {
                    _value = value ;
                    ValueChanged.InvokeAsync(value);
                }
            }
        }
        [Parameter] public EventCallback<IEnumerable<string>> ValueChanged { get; set; }
        [Inject] private MainFormContext Context { get; set; } = null!;

        protected override async Task OnParametersSetAsync()
        {
            // The null-conditional leaves data null when Tokens is null.
            data = Tokens?.Select(t => new TagBoxItemModel { Value = t }).ToArray()!;
            await base.OnParametersSetAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<DxTagBox<TagBoxItemModel, string>>(0);
            __builder.AddComponentParameter(1, "Data", (System.Collections.Generic.IEnumerable<TokenEditComponent.TagBoxItemModel>)(data));
            __builder.AddComponentParameter(2, "AllowCustomTags", (bool)(true));
            // Text and value both come from Value, so the string shown is the string stored as a
            // tag.
            __builder.AddComponentParameter(3, "TextFieldName", (string)("Value"));
            __builder.AddComponentParameter(4, "ValueFieldName", (string)("Value"));
            __builder.AddComponentParameter(5, "ClearButtonDisplayMode", DataEditorClearButtonDisplayMode.Auto);
            __builder.AddComponentParameter(6, "NullText", (string)(PlaceholderText));
            __builder.AddComponentParameter(7, "CssClass", "w-100");
            __builder.AddComponentParameter(8, "Tags", Value);
            __builder.AddComponentParameter(9, "TagsChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<IEnumerable<string>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Value = __value, Value)));
            // Gives the tag box an expression that identifies the bound Value property.
            __builder.AddComponentParameter(10, "TagsExpression", (System.Linq.Expressions.Expression<System.Func<System.Collections.Generic.IEnumerable<string>>>)(() => Value));
            __builder.CloseComponent();
        }
    }
}
