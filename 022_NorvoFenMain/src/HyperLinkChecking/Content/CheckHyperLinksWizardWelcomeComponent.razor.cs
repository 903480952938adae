/*
 * Welcome page of the link-check wizard. Two switches, one for links on the user's own site and
 * one for links to other websites, are bound to the model's CheckInternalHyperLinks and
 * CheckExternalHyperLinks through wrapper properties. A change made through a wrapper runs
 * updateUi. That method rechecks the internet connection, recomputes whether both checks are on,
 * forces the external switch off when offline and then raises NeedUpdateUi for the parent. The
 * same refresh runs once after the first render.
 */
using System.Threading.Tasks;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.WebAccess;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.HyperLinkChecking.Content
{
    public sealed partial class CheckHyperLinksWizardWelcomeComponent : RalvenorComponentBase
    {
        [Inject]
        MainFormContext Context { get; set; }

        [Parameter]
        public CheckHyperLinksWizardComponentModel Model { get; set; }

        [Parameter]
        public EventCallback NeedUpdateUi { get; set; }

        /// <summary>
        /// False until updateUi first runs after the first render, so the first render shows the
        /// external switch disabled and the offline note.
        /// </summary>
        bool hasInternetConnection { get; set; }
        /// <summary>
        /// True only when a model exists and both link checks are on; while true, the
        /// recommended-settings button is hidden.
        /// </summary>
        bool hasRecommendedValues { get; set; }

        /// <summary>
        /// Binding target for the internal switch. It reads false without a model, and its setter
        /// ignores writes when there is no model or the value is unchanged, so updateUi runs only
        /// on a real change.
        /// </summary>
        bool wrappedModelCheckInternalLinks
        {
            get
            {
                return Model?.CheckInternalHyperLinks ?? false;
            }
            set
            {
                if (Model != null)
                {
                    if (Model.CheckInternalHyperLinks != value)
                    {
                        Model.CheckInternalHyperLinks = value;
                        updateUi();
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for the external switch. updateUi also writes this property to force it off
        /// when there is no connection.
        /// </summary>
        bool wrappedModelCheckExternalLinks
        {
            get
            {
                return Model?.CheckExternalHyperLinks ?? false;
            }
            set
            {
                if (Model != null)
                {
                    if (Model.CheckExternalHyperLinks != value)
                    {
                        Model.CheckExternalHyperLinks = value;
                        updateUi();
                    }
                }
            }
        }

        void updateUi()
        {
            // Guards against the nested call that the offline correction below makes through the
            // external wrapper's setter.
            if (_insideUpdateUi)
                return;
            _insideUpdateUi = true;
            try
            {
                // The result decides both the disabled state of the external switch and the
                // offline correction.
                hasInternetConnection = InternetConnectionChecker.IsConnectedToInternet(false);
                var m = Model;
                // Computed from the model as it stands on entry, before the offline correction
                // below.
                hasRecommendedValues = m != null && m.CheckExternalHyperLinks && m.CheckInternalHyperLinks;

                // Trace: offline with external checking on, the setter sets
                // CheckExternalHyperLinks to false and calls updateUi. That call returns at once
                // because _insideUpdateUi is set, control comes back here, and NeedUpdateUi is
                // raised once.
                if (!hasInternetConnection)
                    wrappedModelCheckExternalLinks = false;

                // Raised after the offline correction, so the parent sees the external flag
                // already set to false.
                NeedUpdateUi.InvokeAsync();
            }
            finally
            {
                _insideUpdateUi = false;
            }
        }

        private bool _modelFilled = false;
        private bool _insideUpdateUi = false;

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            checkFillModel();
        }


        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);

            if (firstRender)
            {
                // First refresh: loads the connection state and applies the offline rule before
                // the user has touched a switch.
                updateUi();
            }
        }

        private void checkFillModel()
        {
            if (this.Model == null)
                return;
            if (_modelFilled)
                return;
            _modelFilled = true;
        }

        /// <summary>
        /// Sets both flags on the model directly rather than through the wrappers, so this method
        /// itself does not run updateUi.
        /// </summary>
        void UseRecommendedSettings()
        {
            if (Model != null)
            {
                this.Model.CheckInternalHyperLinks = true;
                this.Model.CheckExternalHyperLinks = true;
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
#pragma warning disable 1998
            __builder.AddMarkupContent(0, "<div class=\"pb-3\"><h3>Links prüfen</h3></div>\r\n\r\n");
            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "class", "pb-2");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "form-check form-switch");
            __builder.OpenElement(5, "label");
            __builder.AddAttribute(6, "class", "form-check-label");
            __builder.AddAttribute(7, "for", "wrappedModelCheckInternalLinks");
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Forms.InputCheckbox>(8);
            __builder.AddComponentParameter(9, "class", "form-check-input");
            __builder.AddComponentParameter(10, "type", "checkbox");
            __builder.AddComponentParameter(11, "role", "switch");
            __builder.AddComponentParameter(12, "id", "wrappedModelCheckInternalLinks");
            __builder.AddComponentParameter(13, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(wrappedModelCheckInternalLinks));
            // Checkbox changes go through the wrapper's setter, which updates the model and runs
            // updateUi; the value shown is read back from the model through the getter.
            __builder.AddComponentParameter(14, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Boolean>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => wrappedModelCheckInternalLinks = __value, wrappedModelCheckInternalLinks))));
            __builder.AddComponentParameter(15, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.Boolean>>>(() => wrappedModelCheckInternalLinks));
            __builder.CloseComponent();
            __builder.AddMarkupContent(16, "\r\n\t\t\tLinks auf meiner Website prüfen\r\n\t\t");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(17, "\r\n\r\n");
            __builder.OpenElement(18, "div");
            __builder.AddAttribute(19, "class", "pb-2");
            __builder.OpenElement(20, "div");
            __builder.AddAttribute(21, "class", "form-check form-switch");
            __builder.OpenElement(22, "label");
            __builder.AddAttribute(23, "class", "form-check-label");
            __builder.AddAttribute(24, "for", "wrappedModelCheckExternalLinks");
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Forms.InputCheckbox>(25);
            __builder.AddComponentParameter(26, "class", "form-check-input");
            __builder.AddComponentParameter(27, "type", "checkbox");
            __builder.AddComponentParameter(28, "role", "switch");
            // Offline, the external switch is disabled, in line with updateUi, which also forces
            // its value off.
            __builder.AddComponentParameter(29, "disabled", !hasInternetConnection);
            __builder.AddComponentParameter(30, "id", "wrappedModelCheckExternalLinks");
            __builder.AddComponentParameter(31, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(wrappedModelCheckExternalLinks));
            __builder.AddComponentParameter(32, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Boolean>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => wrappedModelCheckExternalLinks = __value, wrappedModelCheckExternalLinks))));
            __builder.AddComponentParameter(33, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.Boolean>>>(() => wrappedModelCheckExternalLinks));
            __builder.CloseComponent();
            __builder.AddMarkupContent(34, "\r\n\t\t\tLinks zu anderen Websites prüfen\r\n\t\t");
            __builder.CloseElement();
            if (!hasInternetConnection)
            {
                __builder.AddMarkupContent(35, "<div class=\"text-muted\">(Keine Verbindung mit dem Internet vorhanden)</div>");
            }
            __builder.CloseElement();
            __builder.CloseElement();
            // Offered only while hasInternetConnection is true and at least one of the two checks
            // is off.
            if (hasInternetConnection && !hasRecommendedValues)
            {
                __builder.OpenElement(36, "div");
                __builder.AddAttribute(37, "class", "pb-2 pt-3");
                __builder.OpenElement(38, "button");
                __builder.AddAttribute(39, "type", "button");
                __builder.AddAttribute(40, "class", "btn btn-primary");
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(41, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action(UseRecommendedSettings)));
                __builder.AddContent(42, "Empfohlene Einstellungen verwenden");
                __builder.CloseElement();
                __builder.CloseElement();
            }
#pragma warning restore 1998
        }
    }
}
