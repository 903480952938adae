/*
 * Edits a web project's Open Graph title, description and image inside a configuration dialog. On
 * the first parameter set, the current values are read through OpenGraphHelper. One copy is kept
 * as a baseline and another is loaded into three change-tracking fields, which the render tree
 * binds to a text box, a memo and an image picker. Each field setter refreshes the reset-button
 * flag, and Reset clears all three fields. StoreModel writes the edited values back through
 * OpenGraphHelper and sets DidChangeSomething when any of them differs from the baseline.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.Pages.UI.PageEditing.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.OpenGraph;

namespace NorvoFen.Main.Websites.UI.Configuration.Content
{
    public sealed class ConfigureWebProjectOpenGraphComponent : RalvenorComponentBase
    {
        [Parameter]
        public ConfigureWebProjectComponentModel Model { get; set; }

        [Parameter]
        public ConfigureWebProjectComponentResult ModalResults { get; set; }

        [Inject]
        private MainFormContext Context { get; set; }

        /// <summary>
        /// Cleared at the start of StoreModel and set by checkSetMod when any of the three values
        /// differs from the baseline, so it only reports something after StoreModel has run.
        /// </summary>
        public bool DidChangeSomething { get; private set; }

        /// <summary>
        /// Guards checkFillModel so values are loaded only on the first parameter set, and later
        /// parameter updates from the parent do not overwrite the user's edits.
        /// </summary>
        private bool _modelFilled;

        /// <summary>
        /// Uses the property's backing field: the setter acts only when the value actually changes
        /// and then recomputes the reset-button flag. The description and image fields below follow
        /// the same pattern.
        /// </summary>
        private string openGraphTitle
        {
            get;
            set
            {
                if (field != value)
                {
                    field = value;
                    updateUi();
                }
            }
        }

        private string openGraphDescription
        {
            get;
            set
            {
                if (field != value)
                {
                    field = value;
                    updateUi();
                }
            }
        }

        private string openGraphImageOid
        {
            get;
            set
            {
                if (field != value)
                {
                    field = value;
                    updateUi();
                }
            }
        }

        /// <summary>
        /// Values read at load time, which StoreModel compares against to decide
        /// DidChangeSomething; it is null until checkFillModel has run, and the null-conditional
        /// reads in StoreModel tolerate that.
        /// </summary>
        private OpenGraphValuesModel _initialValues;
        private bool buttonResetVisible;

        private void updateUi()
        {
            // The reset button shows while any value is non-empty; for example, title "",
            // description "" and image null hide it, while a non-empty title alone shows it.
            buttonResetVisible = !string.IsNullOrEmpty(openGraphTitle) || !string.IsNullOrEmpty(openGraphDescription) || !string.IsNullOrEmpty(openGraphImageOid);
        }

        protected override async Task OnInitializedAsync()
        {
            // Runs before any values are loaded, so the flag starts from the still-unset fields.
            updateUi();
            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Loading happens after the base call, once parameters are assigned, and the guard
            // inside makes repeat calls do nothing.
            checkFillModel();
        }

        private void checkFillModel()
        {
            if (_modelFilled)
            {
                return;
            }
            _modelFilled = true;

            var project = MainHost.Instance.Project;

            updateUi();

            var model = Model;

            // Two separate GetValues calls: this result is kept untouched as the baseline, and the
            // next feeds the editable fields, whose setters also refresh the reset flag.
            _initialValues = new OpenGraphHelper(MainHost.Instance.Project).GetValues();

            var asp = new OpenGraphHelper(MainHost.Instance.Project).GetValues();
            openGraphTitle = asp.Title;
            openGraphDescription = asp.Description;
            openGraphImageOid = asp.ImageOid;
        }

        public void StoreModel()
        {
            var project = MainHost.Instance.Project;

            var model = Model;

            DidChangeSomething = false;

            // Title and description are trimmed before comparing and storing, but the image id is
            // not. For example, baseline title "Shop" and edited " Shop " trim to the same value,
            // so no change is flagged, yet the trimmed value is still written.
            var asp = new OpenGraphValuesModel()
            {
                Title = checkSetMod(_initialValues?.Title, openGraphTitle?.Trim()),
                Description = checkSetMod(_initialValues?.Description, openGraphDescription?.Trim()),
                ImageOid = checkSetMod(_initialValues?.ImageOid, openGraphImageOid),
            };

            // All three values are written even when nothing changed; DidChangeSomething only
            // reports whether something did.
            new OpenGraphHelper(MainHost.Instance.Project).SetValues(asp);
        }

        /// <summary>
        /// Check for modification.
        /// </summary>
        private T checkSetMod<T>(T cur, T nev)
        {
            // The value returned is the new value in every branch, so the branches only decide
            // whether the flag is set. Both null means unchanged; exactly one null counts as a
            // change (for example, baseline null and "" after Reset); otherwise Equals decides.
            if (cur == null && nev == null)
            {
                return default(T);
            }
            if (cur == null || nev == null)
            {
                DidChangeSomething = true;
                return nev;
            }

            if (cur.Equals(nev) == false)
            {
                DidChangeSomething = true;
            }

            return nev;
        }

        public void CheckIsValid(ValidationMessageStore validationMessages)
        {

        }

        public void SaveChanges()
        {
        }

        private void Reset()
        {
            // Title and description become empty strings while the image becomes null, and both
            // count as empty for the reset flag, so the button hides afterwards. The explicit
            // updateUi covers the case where every value already matched and no setter fired.
            openGraphTitle = string.Empty;
            openGraphDescription = string.Empty;
            openGraphImageOid = null;
            updateUi();
        }

        private void MoreInfo()
        {
            // The online command is deferred through the idle queue instead of running inside the
            // click handler.
            MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'OpenGraph'.", () =>
            {
                MainHost.Instance.ExecuteOnlineCommand("OpenGraph", null);
            });
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Nothing renders until the parent supplies Model, even though the fields shown do not
            // read from it.
            if (Model == null)
            {
                return;
            }

            // Introduction with info icon.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "pb-3");
            builder.AddMarkupContent(2, "\r\n        Konfigurieren Sie das Erscheinungsbild Ihrer Website auf Social Media. ");
            builder.OpenElement(3, "i");
            builder.AddAttribute(4, "class", "ps-1 text-info bi bi-info-circle zp-info-icon");
            builder.AddAttribute(5, "title", "Weitere Informationen");
            // An EventCallback created with this component as receiver re-renders the component
            // after the handler runs.
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MoreInfo()));
            builder.CloseElement();
            builder.CloseElement();

            // Title.
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "pb-3");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "d-flex align-items-center zp-form-control");
            builder.OpenComponent<DxTextBox>(11);
            builder.AddComponentParameter(12, "NullText", "");
            builder.AddComponentParameter(13, "CssClass", "flex-grow-1 w-100");
            builder.AddComponentParameter(14, "Text", openGraphTitle);
            // Writing through the property setter keeps the reset flag current, and the resulting
            // re-render passes the new text to the length indicator below.
            builder.AddComponentParameter(15, "TextChanged", EventCallback.Factory.Create<string>(this, (string value) => openGraphTitle = value));
            builder.AddComponentParameter(16, "TextExpression", (Expression<Func<string>>)(() => openGraphTitle));
            builder.CloseComponent();
            builder.AddMarkupContent(17, "\r\n            ");
            builder.OpenComponent<TextLengthIndicatorComponent>(18);
            builder.AddComponentParameter(19, "CssClass", "zp-text-length-icon");
            builder.AddComponentParameter(20, "TextToMonitor", openGraphTitle);
            builder.AddComponentParameter(21, "CountingType", TextLengthIndicatorCountingType.Title);
            builder.CloseComponent();
            builder.AddMarkupContent(22, "\r\n            ");
            builder.AddMarkupContent(23, "<label>Titel</label>");
            builder.CloseElement();
            builder.CloseElement();

            // Description.
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "pb-3");
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "d-flex align-items-center zp-form-control");
            builder.OpenComponent<DxMemo>(28);
            builder.AddComponentParameter(29, "NullText", "");
            builder.AddComponentParameter(30, "Rows", 3);
            builder.AddComponentParameter(31, "CssClass", "flex-grow-1 w-100");
            builder.AddComponentParameter(32, "Text", openGraphDescription);
            builder.AddComponentParameter(33, "TextChanged", EventCallback.Factory.Create<string>(this, (string value) => openGraphDescription = value));
            builder.AddComponentParameter(34, "TextExpression", (Expression<Func<string>>)(() => openGraphDescription));
            builder.CloseComponent();
            builder.AddMarkupContent(35, "\r\n            ");
            builder.OpenComponent<TextLengthIndicatorComponent>(36);
            builder.AddComponentParameter(37, "CssClass", "zp-text-length-icon");
            builder.AddComponentParameter(38, "TextToMonitor", openGraphDescription);
            builder.AddComponentParameter(39, "CountingType", TextLengthIndicatorCountingType.MetaDescription);
            builder.CloseComponent();
            builder.AddMarkupContent(40, "\r\n            ");
            builder.AddMarkupContent(41, "<label>Beschreibung</label>");
            builder.CloseElement();
            builder.CloseElement();

            // Image.
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "pb-3");
            builder.AddMarkupContent(44, "<label>Bild</label>\r\n        ");
            builder.OpenComponent<ImageEnterComponent>(45);
            builder.AddComponentParameter(46, "ImageObjectId", openGraphImageOid);
            // The picker reports a new object id through this callback, and the id is stored
            // exactly as given.
            builder.AddComponentParameter(47, "ImageObjectIdChanged", EventCallback.Factory.Create<string>(this, (string value) => openGraphImageOid = value));
            builder.CloseComponent();
            builder.CloseElement();

            // Reset button.
            if (buttonResetVisible)
            {
                // Sequence numbers 48 to 54 appear only inside this conditional block, so Blazor's
                // diffing can add or remove the button without mismatching the elements above it.
                builder.OpenElement(48, "div");
                builder.AddAttribute(49, "class", "d-flex justify-content-end");
                builder.OpenElement(50, "a");
                builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Reset()));
                builder.AddAttribute(52, "title", "Zurücksetzen auf globale Werte");
                builder.AddAttribute(53, "class", "btn btn-outline-secondary");
                builder.AddMarkupContent(54, "<i class=\"bi bi-arrow-counterclockwise zp-btn-only-icon\"></i>");
                builder.CloseElement();
                builder.CloseElement();
            }
        }
    }
}
