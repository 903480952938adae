/*
 * Renders a Blazor form section for two user-supplied guarantee documents: a label image and a
 * guarantee statement PDF, plus an optional link, a document language and, when enabled, a text
 * version of the label graphic. Each input is a parameter paired with a Changed callback, so the
 * parent owns the values and re-renders this component when they change. On every render the
 * validationMessage getter runs the business-logic checks against the current parameters. The
 * first failure is shown as a status paragraph above the inputs.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FileSelect;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Shop.UI.Common
{
    /// <summary>
    /// GARAN label and guarantee statement as two user supplied files.
    /// </summary>
    public class ShopGaranDocumentsComponent : RalvenorComponentBase
    {
        /// <summary>
        /// Sequence numbers are fixed literals so Blazor's diffing can match frames across renders;
        /// the conditional blocks use their own numbers, which keeps the other frames stable when
        /// those blocks appear or disappear.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "data-testid", "zp-shop-garan-documents");
            builder.AddMarkupContent(2, "<p class=\"form-text mt-0 mb-3\">GARAN gilt für eine kostenlose Haltbarkeitsgarantie des Herstellers für die gesamte Ware über mehr als zwei Jahre. Verwenden Sie die vom Hersteller bereitgestellten, zur Modellkennung passenden Unterlagen.</p>");

            // Reads the property once because its getter runs the whole validation on each access;
            // reading it twice would validate twice.
            var message = validationMessage;
            // A null message means every check passed, so no error paragraph is rendered.
            if (message != null)
            {
                builder.OpenElement(3, "p");
                builder.AddAttribute(4, "class", "text-danger mb-3");
                builder.AddAttribute(5, "role", "status");
                builder.AddAttribute(6, "data-testid", "zp-shop-garan-validation");
                builder.AddContent(7, message);
                builder.CloseElement();
            }

            // Label image.
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "pb-3");
            builder.AddAttribute(10, "data-testid", "zp-shop-garan-label");
            builder.AddMarkupContent(11, "<label class=\"form-label\">Fertiges GARAN-Label (PNG oder JPEG)</label>\r\n        ");
            // The file picker reports a new object id through FileObjectIdChanged, which goes
            // straight to the parent's LabelFileOidChanged; this component never assigns
            // LabelFileOid itself.
            builder.OpenComponent<FileSelectComponent>(12);
            builder.AddComponentParameter(13, "FileObjectId", LabelFileOid);
            builder.AddComponentParameter(14, "FileObjectIdChanged", EventCallback.Factory.Create<string>(this, LabelFileOidChanged));
            // The picker receives the allowed extensions as a semicolon-separated pattern list;
            // the label accepts raster images only.
            builder.AddComponentParameter(15, "AllowedFileTypes", "*.png;*.jpg;*.jpeg");
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(16, "\r\n    ");

            // Guarantee statement PDF.
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "pb-3");
            builder.AddAttribute(19, "data-testid", "zp-shop-garan-terms");
            builder.AddMarkupContent(20, "<label class=\"form-label\">Vollständige Garantieerklärung (PDF)</label>\r\n        ");
            // Same two-way pattern as the label picker, restricted to *.pdf through
            // AllowedFileTypes.
            builder.OpenComponent<FileSelectComponent>(21);
            builder.AddComponentParameter(22, "FileObjectId", TermsFileOid);
            builder.AddComponentParameter(23, "FileObjectIdChanged", EventCallback.Factory.Create<string>(this, TermsFileOidChanged));
            builder.AddComponentParameter(24, "AllowedFileTypes", "*.pdf");
            builder.CloseComponent();
            builder.AddMarkupContent(25, "\r\n        ");
            builder.AddMarkupContent(26, "<div class=\"form-text\">Wird zusammen mit dem Label an die Kundenbestätigung angehängt. Ein Link allein ersetzt die PDF-Datei nicht.</div>");
            builder.CloseElement();
            builder.AddMarkupContent(27, "\r\n    ");

            // Optional link.
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "zp-form-control pb-3");
            builder.AddAttribute(30, "data-testid", "zp-shop-garan-url");
            builder.OpenComponent<DxTextBox>(31);
            builder.AddComponentParameter(32, "Text", TermsUrl);
            builder.AddComponentParameter(33, "TextChanged", EventCallback.Factory.Create<string>(this, TermsUrlChanged));
            // OnInput pushes the text on every keystroke rather than on blur, so the parent
            // re-renders and the validation message updates while the user types.
            builder.AddComponentParameter(34, "BindValueMode", BindValueMode.OnInput);
            builder.AddComponentParameter(35, "CssClass", "w-100");
            builder.CloseComponent();
            builder.AddMarkupContent(36, "\r\n        ");
            builder.AddMarkupContent(37, "<label>Zusätzlicher Link zur Garantieerklärung (optional)</label>");
            builder.CloseElement();
            builder.AddMarkupContent(38, "\r\n    ");

            // Language of the documents.
            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", "zp-form-control pb-3");
            builder.AddAttribute(41, "data-testid", "zp-shop-garan-language");
            builder.OpenComponent<DxTextBox>(42);
            builder.AddComponentParameter(43, "Text", LanguageCode);
            builder.AddComponentParameter(44, "TextChanged", EventCallback.Factory.Create<string>(this, LanguageCodeChanged));
            builder.AddComponentParameter(45, "BindValueMode", BindValueMode.OnInput);
            builder.AddComponentParameter(46, "CssClass", "w-100");
            builder.CloseComponent();
            builder.AddMarkupContent(47, "\r\n        ");
            builder.OpenElement(48, "label");
            // The label shows which language applies when the box is left blank, matching the
            // fallback used in validation.
            builder.AddContent(49, "Sprache der Unterlagen (leer = ");
            builder.AddContent(50, DefaultLanguageCode);
            builder.AddContent(51, ")");
            builder.CloseElement();
            builder.CloseElement();

            // The alternative text box appears only when the parent enables it; its emptiness is
            // checked in validation only when Required is also true.
            if (ShowAlternativeText)
            {
                builder.OpenElement(52, "div");
                builder.AddAttribute(53, "class", "zp-form-control pb-3");
                builder.AddAttribute(54, "data-testid", "zp-shop-garan-alternative-text");
                builder.OpenComponent<DxTextBox>(55);
                builder.AddComponentParameter(56, "Text", AlternativeText);
                builder.AddComponentParameter(57, "TextChanged", EventCallback.Factory.Create<string>(this, AlternativeTextChanged));
                builder.AddComponentParameter(58, "BindValueMode", BindValueMode.OnInput);
                builder.AddComponentParameter(59, "CssClass", "w-100");
                builder.CloseComponent();
                builder.AddMarkupContent(60, "\r\n            ");
                builder.AddMarkupContent(61, "<label>Inhalt der Grafik als Text (erforderlich)</label>");
                builder.CloseElement();
                builder.AddMarkupContent(62, "\r\n        ");
                builder.AddMarkupContent(63, "<p class=\"form-text mt-0 mb-3\">Beschreiben Sie Inhalt und Aussage des Herstellerlabels in der Sprache der Unterlagen. Eine andere Dokumentensprache bedeutet keine automatische Übersetzung.</p>");
            }

            // The draft hint is shown only in Required mode, where an incomplete set is reported
            // as a validation message but may still be saved as a draft.
            if (Required)
            {
                builder.AddMarkupContent(64, "<p class=\"form-text\" data-testid=\"zp-shop-garan-draft-help\">Unvollständige Angaben können Sie als Entwurf speichern. Für die Vorschau und Veröffentlichung müssen die Unterlagen vollständig sein. Die Prüfung erfolgt auch beim automatischen Erstellen der Vorschau nach dem Öffnen des Projekts.</p>");
            }

            // The size limits here are display text only; this component enforces none of them.
            builder.AddMarkupContent(65, "<p class=\"form-text\">Jede Datei darf höchstens ca. 10,5 MB groß sein. Pro Bestellung sind insgesamt ca. 15,7 MB für die Gewährleistungsunterlagen möglich.</p>\r\n    ");
            builder.OpenElement(66, "a");
            builder.AddAttribute(67, "href", "https://commission.europa.eu/publications/practical-guidelines-and-high-resolution-vector-files-eu-notice-and-label-product-guarantees_en");
            builder.AddAttribute(68, "target", "_blank");
            // noopener noreferrer stops the page opened in a new tab from reaching this window or
            // seeing the referring address.
            builder.AddAttribute(69, "rel", "noopener noreferrer");
            builder.AddMarkupContent(70, "Amtliche Vorlagen und Erläuterungen");
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Passed to ValidateSet, and also gates both the alternative text check and the draft
        /// hint.
        /// </summary>
        [Parameter]
        public bool Required { get; set; }

        /// <summary>
        /// Controls both rendering of the alternative text input and whether its emptiness is
        /// validated.
        /// </summary>
        [Parameter]
        public bool ShowAlternativeText { get; set; }

        /// <summary>
        /// Used in place of LanguageCode whenever that is null, empty or whitespace, both in
        /// validation and in the language label.
        /// </summary>
        [Parameter]
        public string DefaultLanguageCode { get; set; }

        /// <summary>
        /// Gathers the validation outcome into a single string: null when all checks pass,
        /// otherwise the message of the first exception thrown. The catch takes any exception, so
        /// errors from the checks surface as text instead of failing the render.
        /// </summary>
        string validationMessage
        {
            get
            {
                try
                {
                    // Runs first, so file checks are reached only once the set of ids, link,
                    // language and required flag passes; a blank LanguageCode is replaced by
                    // DefaultLanguageCode here, so "  " validates as the default.
                    RuntimeBusinessLogic.Shop.ModelsHelper.ShopGuaranteeDocuments.ValidateSet(LabelFileOid, TermsFileOid, TermsUrl, string.IsNullOrWhiteSpace(LanguageCode) ? DefaultLanguageCode : LanguageCode, Required);
                    // Thrown as an exception so it takes the same path to the message as the
                    // library's own errors.
                    if (ShowAlternativeText && Required && string.IsNullOrWhiteSpace(AlternativeText))
                        throw new System.InvalidOperationException("Bitte geben Sie den Inhalt der Grafik als Text ein.");
                    // The shop context comes from the application host singleton and can be null;
                    // in that case the file-level checks are skipped and only the set checks
                    // apply.
                    RuntimeBusinessLogic.Shop.Infrastructure.ShopContext shopContext = NorvoFen.Main.AppHost.MainHost.Instance.ShopContext;
                    // Runs last, so its error appears only when every earlier check passed.
                    if (shopContext != null) RuntimeBusinessLogic.Shop.ModelsHelper.ShopGuaranteeDocuments.ValidateFiles(shopContext, LabelFileOid, TermsFileOid);
                    return null;
                }
                catch (System.Exception ex) { return ex.Message; }
            }
        }

        /// <summary>
        /// Object id of the chosen label image; null or empty when no file is selected, which
        /// ValidateSet judges.
        /// </summary>
        [Parameter]
        public string LabelFileOid { get; set; }

        /// <summary>
        /// Raised by the label picker with the new id; the parent must store it and pass it back
        /// through LabelFileOid.
        /// </summary>
        [Parameter]
        public EventCallback<string> LabelFileOidChanged { get; set; }

        [Parameter]
        public string TermsFileOid { get; set; }

        [Parameter]
        public EventCallback<string> TermsFileOidChanged { get; set; }

        [Parameter]
        public string TermsUrl { get; set; }

        [Parameter]
        public EventCallback<string> TermsUrlChanged { get; set; }

        /// <summary>
        /// Free text with no format check here; any rules on its value come from ValidateSet.
        /// </summary>
        [Parameter]
        public string LanguageCode { get; set; }

        [Parameter]
        public EventCallback<string> LanguageCodeChanged { get; set; }


        /// <summary>
        /// Read by validation only when ShowAlternativeText and Required are both true.
        /// </summary>
        [Parameter]
        public string AlternativeText { get; set; }

        [Parameter]
        public EventCallback<string> AlternativeTextChanged { get; set; }
    }
}
