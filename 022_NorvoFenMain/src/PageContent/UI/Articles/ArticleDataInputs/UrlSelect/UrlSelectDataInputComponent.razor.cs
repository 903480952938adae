/*
 * Binds a URL picker to the stored field values: the field definition's flags become a
 * UrlEnterInformation, and the value is kept as a URL, a target and a nofollow flag under separate
 * keys.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

#nullable enable

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect
{
    public sealed partial class UrlSelectDataInputComponent : DataInputComponentBase
    {
        /// <summary>
        /// The explicit cast throws InvalidCastException if the field definition is of another
        /// type.
        /// </summary>
        private WebStyleFieldDefinitionUrlSelect? RealFieldDefinition => (WebStyleFieldDefinitionUrlSelect?) Info?.FieldDefinition;

        private UrlEnterInformation? Information
        {
            get
            {
                if (RealFieldDefinition == null)
                {
                    return null;
                }

                // A new object is built on each read; some flags map to differently named options,
                // such as CanSelectPageItems to CanSelectArticles.
                return new UrlEnterInformation()
                {
                    HasNoLinkButton = RealFieldDefinition.CanSelectNoUrl,
                    CanEnterExternalUrl = RealFieldDefinition.CanEnterGenericUrl,
                    CanEnterLinkTarget = RealFieldDefinition.CanEnterLinkTarget,
                    CanSelectFileAssets = RealFieldDefinition.CanSelectFileAssets,
                    CanSelectLinkAssets = RealFieldDefinition.CanSelectLinkAssets,
                    CanSelectImageAssets = RealFieldDefinition.CanSelectImageAssets,
                    CanSelectArticles = RealFieldDefinition.CanSelectPageItems,
                    CanSelectPages = RealFieldDefinition.CanSelectPages,
                };
            }
        }

        [Parameter]
        public UrlEnterResult? Value
        {
            get
            {
                // Each read builds a fresh result; only Url, Target and NoFollow are stored, with
                // NoFollow defaulting to false.
                return new UrlEnterResult
                {
                    Url = GetCoreValue<string>(),
                    Target = GetCoreValue<string>("_target"),
                    NoFollow = GetCoreValue("_nofollow", false),
                };
            }
            set
            {
                // A null value passes null for all three keys.
                SetCoreValue(value?.Url);
                SetCoreValue(value?.Target, null, "_target");
                SetCoreValue(value?.NoFollow, null, "_nofollow");

                ValueChanged.InvokeAsync(value);
            }
        }

        [Parameter]
        public EventCallback<UrlEnterResult?> ValueChanged { get; set; }
    }
}
