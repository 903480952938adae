/*
 * Carries the options and current values for a link dialog. It includes a page id, flags for which
 * inputs and asset kinds may be chosen, and the URL, target, nofollow and extra attributes.
 */
using System;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingInsertLinkApiModel
    {
        /// <summary>
        /// Defaults to a fresh 32-digit hex GUID per instance.
        /// </summary>
        public string Unique { get; set; } = Guid.NewGuid().ToString("N");
        public int ForbiddenPageID { get; set; }

        // common

        public bool? HasNoLinkButton { get; set; }
        /// <summary>
        /// Nullable, so an option that was not sent stays null and is not read as false.
        /// </summary>
        public bool? CanEnterMoreHtmlAttributes { get; set; }
        public bool? CanEnterExternalUrl { get; set; }
        public bool? CanEnterNoFollow { get; set; }
        public bool? CanEnterLinkTarget { get; set; }

        // url

        public string Url { get; set; }
        public string Target { get; set; }
        public bool? NoFollow { get; set; }
        public bool? CanSelectFileAssets { get; set; }
        public bool? CanSelectImageAssets { get; set; }
        public bool? CanSelectLinkAssets { get; set; }
        public bool? CanSelectArticles { get; set; }
        public bool? CanEnterAdditionalQueryString { get; set; }
        public bool? CanSelectPages { get; set; }
        public string AdditionalHtmlAttributes { get; set; }
    }
}
