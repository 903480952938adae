/*
 * Shows a URL as readable text and lets the user pick or clear it through a modal dialog,
 * reporting the choice via Value and ValueChanged. SelectUrl and ClearUrl both go through
 * setValueAsync, which skips unchanged values before notifying the parent. checkSetText keeps
 * urlText in step with Value, using _lastEditUrl as the URL it last rendered.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBase.Sys;

#nullable enable

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect
{
    public sealed partial class UrlEnterComponent : RalvenorComponentBase
    {
        private DxTextBox? textBox;

        [Parameter]
        public UrlEnterInformation? Information { get; set; }

        [Parameter]
        public UrlEnterResult? Value { get; set; }

        [Parameter]
        public EventCallback<UrlEnterResult?> ValueChanged { get; set; }
		[Parameter]
		public string PlaceholderText { get; set; } = "Klick zum URL-Auswählen";

		[Parameter(CaptureUnmatchedValues = true)]
        public Dictionary<string, object>? AdditionalAttributes { get; set; }

        private string CssClass => $"w-100 zp-url-enter zp-article-url-enter {AdditionalAttributes.SafeGetValue("class", (string?)null)}".Trim();

        /// <summary>
        /// urlText is the displayed text; _lastEditUrl is the Value URL that text was last built
        /// from, used to tell whether the text is stale.
        /// </summary>
        private string? urlText;
        private string? _lastEditUrl;

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            checkSetText();
        }

        private async Task SelectUrl()
        {
            // Seeds the dialog from Information's settings plus the current link's URL, target,
            // nofollow flag and extra attributes, with NoFollow falling back to false when there
            // is no Value.
            var information = new UrlEnterInformation(Information)
            {
                Url = Value?.Url,
                Target = Value?.Target,
                NoFollow = Value?.NoFollow ?? false,
                AdditionalHtmlAttributes = Value?.AdditionalHtmlAttributes,
            };


            var modalResult = await SelectInsertUrlHyperLinkComponentHelper.ShowSelectInsertUrlHyperLinkComponent(Modal, information);
            // A dismissed dialog leaves Value untouched; a confirmed one without result data sets
            // Value to null.
            if (modalResult.Confirmed)
            {
                var result = modalResult.GetData<SelectInsertUrlHyperLinkComponentResult>();

                await setValueAsync(result?.Result);
                await InvokeAsync(StateHasChanged);
            }
        }

        private async Task ClearUrl()
        {
            urlText = null;
            _lastEditUrl = null;

            await setValueAsync(new UrlEnterResult
            {
                ClosedWithNoUrl = true,
            });

            // The forced refresh rewrites the text from the new Value even when setValueAsync
            // found it unchanged and returned early.
            checkSetText(true);
            await InvokeAsync(StateHasChanged);
        }

        private async Task setValueAsync(UrlEnterResult? value)
        {
            // Values that compare equal as JSON raise no ValueChanged, so a no-op is not reported.
            if (Value.EqualsAsJson(value))
            {
                return;
            }

            Value = value;
            checkSetText();
            await ValueChanged.InvokeAsync(value);
        }

        private void checkSetText(bool force = false)
        {
            var withNoUrl = _lastEditUrl != Value?.Url;

            // && binds tighter than ||: when the URL is unchanged but empty, or Value has no URL,
            // staleness is judged by comparing the shown text with the URL instead.
            if (!withNoUrl && string.IsNullOrEmpty(_lastEditUrl) || string.IsNullOrEmpty(Value?.Url))
            {
                withNoUrl = tryConvertToInternalUrl(urlText) != Value?.Url;
            }

            // Example: Value.Url "mailto:someone" with _lastEditUrl null gives withNoUrl true, so
            // _lastEditUrl becomes "mailto:someone" and urlText becomes "someone".
            if (force || withNoUrl)
            {
                _lastEditUrl = Value?.Url;

                if (urlText != tryConvertToBeautyUrl(Value?.Url))
                {
                    urlText = tryConvertToBeautyUrl(Value?.Url);
                }
            }
        }

        private static string? tryConvertToBeautyUrl(string? internalUrl)
        {
            if (string.IsNullOrEmpty(internalUrl))
            {
                return internalUrl;
            }

            if (internalUrl.IndexOf("oid://", StringComparison.Ordinal) == 0)
            {
                return NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.GetUserReadableObjectName(internalUrl, NorvoFen.Main.AppHost.MainHost.Instance.Project);
            }

            if (internalUrl.IndexOf("://", StringComparison.Ordinal) > 0)
            {
                var genericParts = internalUrl.Split(new[] {"://"}, 2, StringSplitOptions.RemoveEmptyEntries);
                if (genericParts.Length == 2)
                {
                    return genericParts[1];
                }
            }

            if (internalUrl.IndexOf("mailto:", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Seven is the length of "mailto:", so only the address after it is shown; the
                // prefix test ignores case.
                return internalUrl[7..];
            }

            return internalUrl;
        }

        private static string? tryConvertToInternalUrl(string? beautyUrl)
        {
            return beautyUrl;
        }
    }
}
