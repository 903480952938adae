/*
 * Shows a style-group field as a single button that opens a modal editor form holding a surface
 * editor, and stands in for that form toward the dynamic-dialog framework. Outside design mode the
 * form is created in the constructor and initialized with the owner, provider, layout host and
 * combined information passed to Initialize. Every IDynamicDialogPartOwner member forwards to the
 * form and falls back to null, 0, false or doing nothing when no form exists. Each click sizes and
 * shows the form, copies its control values back through the live storage, then replaces it with a
 * fresh, re-initialized form loaded from the items, keeping the modified flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeGui.MiscControls;
using Zeta.VoyagerLibrary.Core.WinForms;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.PageContent.Articles.Common.Main
{
    public partial class SurfaceEditorGroupDialogControl :
        DevExpressXtraUserControlBase,
        IDynamicDialogPartOwner,
        IModifyAware,
        ISurfaceEditorGroupControl
    {
        private WebStyleFieldDefinitionStyleGroup _fieldDefinition;
        private SurfaceEditorGroupDialogForm _form;
        private IDynamicDialogPartOwner _owner;
        private IDynamicDialogPartProvider _provider;
        private IPseudoLayoutEngineHost _layoutEngineHost;
        private FieldCreationAndExchangeCombinedInformation _combinedInformation;
        private bool _didShow;

        public SurfaceEditorGroupDialogControl()
        {
            InitializeComponent();

            // In the designer no form is created, so every forwarding member returns its default
            // and a click reports the "Form is null" error.
            if (!DesignModeHelper.IsDesignMode)
            {
                mainTablePanel.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();

                _form = new SurfaceEditorGroupDialogForm();
            }
        }

        #region Unkritisch

        #region Initialize

        ArticleSurfaceEditorUserControl ISurfaceEditorGroupControl.SurfaceControl => _form?.SurfaceControl;

        void ISurfaceEditorGroupControl.Initialize(
            IDynamicDialogPartOwner owner,
            IDynamicDialogPartProvider provider,
            IPseudoLayoutEngineHost layoutEngineHost,
            FieldCreationAndExchangeCombinedInformation combinedInformation)
        {
            // The as-cast leaves _fieldDefinition null for definitions that are not style groups.
            // In that case UpdateTitle changes nothing and a click reports an error, though the
            // form is still initialized.
            _fieldDefinition = combinedInformation.FieldDefinition as WebStyleFieldDefinitionStyleGroup;

            _owner = owner;
            _provider = provider;
            _layoutEngineHost = layoutEngineHost;
            _combinedInformation = combinedInformation;

            doInitialize();
        }

        /// <summary>
        /// Passes the same four arguments this control received, so each replacement form built
        /// after a click is set up exactly like the first; when _form is null nothing happens.
        /// </summary>
        private void doInitialize()
        {
            ((ISurfaceEditorGroupControl)_form)?.Initialize(_owner, _provider, _layoutEngineHost, _combinedInformation);
        }

        #endregion Initialize

        #region Updating

        public void UpdateTitle()
        {
            doUpdateTitle();
        }

        private void doUpdateTitle()
        {
            if (_fieldDefinition != null)
            {
                SetTitle(_fieldDefinition.CollapsedNameIntelligent);
            }
        }

        private void SetTitle(string title)
        {
            // A null title shows as empty button text.
            popupDropDown.Text = title ?? string.Empty;
        }

        /// <summary>
        /// This is an async void event handler, so the catch below routes any exception raised in
        /// the try block to the host's exception notification instead of letting it escape.
        /// </summary>
        private async void popupDropDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (_form == null)
                {
                    throw new InvalidOperationException("Form is null");
                }

                WebStyleFieldDefinitionStyleGroup fieldDefinition = _fieldDefinition;
                if (fieldDefinition == null)
                {
                    throw new InvalidOperationException("Field definition is null");
                }

                // Converts the definition's popup size to DPI-aware pixels and adds the form's
                // padding and margin. For example, if the DPI-aware width is 400, with horizontal
                // padding of 10 and margin of 6, the form is 416 wide.
                _form.Size = new Size(
                    HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                        this,
                        fieldDefinition.PopupWidthInPixel,
                        0f) +
                    _form.Padding.Horizontal + _form.Margin.Horizontal,
                    HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                        this,
                        fieldDefinition.PopupHeightInPixel,
                        0f) +
                    _form.Padding.Vertical + _form.Margin.Vertical);

                _form.UpdateTitle();

                // Blocks until the user closes the dialog; the steps below run afterwards whatever
                // way it was closed, since no dialog result is checked.
                _form.ShowDialog(this);
                _didShow = true;

                // Writes the edited control values back to the items, using the live storage that
                // this control obtains from the form through its own IDynamicDialogPartOwner
                // forwarding.
                await _form.SurfaceControl.ExchangeControlsData(
                    DataExchangeDirection.FromControlToItem,
                    false,
                    false,
                    ((IDynamicDialogPartOwner)this).LiveStorage);


                // Captured before disposal, because the form is replaced next and the flag is
                // restored on the new form at the end.
                bool wasModified = ((IModifyAware)_form).IsModified;

                disposeForm();

                // A fresh form for each showing: the old one is disposed, and the new one is
                // initialized and filled from the items, so the next click starts from current
                // data.
                _form = new SurfaceEditorGroupDialogForm();
                doInitialize();

                // Because LiveStorage forwards to _form, this call uses the new form's storage,
                // not the one used above.
                await _form.SurfaceControl.ExchangeControlsData(
                    DataExchangeDirection.ToControlFromItem,
                    false,
                    false,
                    ((IDynamicDialogPartOwner)this).LiveStorage);

                ((IModifyAware)_form).IsModified = wasModified;
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        public MySimpleButton PopupButton => popupDropDown;

        /// <summary>
        /// Disposes the form along with the control's handle; after this _form is null and the
        /// forwarding members return defaults.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            disposeForm();
        }

        private void disposeForm()
        {
            // Accepts a form that is already null or disposed, so it can run more than once.
            if (_form != null && !_form.IsDisposed)
            {
                _form.Dispose();
            }

            _form = null;
        }
        #endregion Updating

        #region IDynamicDialogPartOwner

        IDynamicDialogPartOwnerForm IDynamicDialogPartOwner.OwningForm => ((IDynamicDialogPartOwner)_form)?.OwningForm;

        Control IDynamicDialogPartOwner.OwningControl => ((IDynamicDialogPartOwner)_form)?.OwningControl;

        MyDropDownButton IDynamicDialogPartOwner.DropDownButton => ((IDynamicDialogPartOwner)_form)?.DropDownButton;

        int IDynamicDialogPartOwner.WidestLabelWidth
        {
            get
            {
                return ((IDynamicDialogPartOwner)_form)?.WidestLabelWidth ?? 0;
            }
            set
            {
                // Setting a width while no form exists is dropped without effect.
                IDynamicDialogPartOwner formOwner = _form;
                if (formOwner != null)
                {
                    formOwner.WidestLabelWidth = value;
                }
            }
        }

        bool IDynamicDialogPartOwner.WantSetFocus => ((IDynamicDialogPartOwner)_form)?.WantSetFocus ?? false;

        WebProject IDynamicDialogPartOwner.WebProject => ((IDynamicDialogPartOwner)_form)?.WebProject;

        WebPage IDynamicDialogPartOwner.Page => ((IDynamicDialogPartOwner)_form)?.Page;

        WebArticle IDynamicDialogPartOwner.ArticleToEdit => ((IDynamicDialogPartOwner)_form)?.ArticleToEdit;

        bool IDynamicDialogPartOwner.NoLabels => ((IDynamicDialogPartOwner)_form)?.NoLabels ?? false;

        DynamicDialogPartConfigurationInformation IDynamicDialogPartOwner.AdditionalConfigurationInformation => 
            ((IDynamicDialogPartOwner)_form)?.AdditionalConfigurationInformation;

        int IDynamicDialogPartOwner.AdditionalHeightDeltaAdd => ((IDynamicDialogPartOwner)_form)?.AdditionalHeightDeltaAdd ?? 0;

        ISimpleLiveNameValueStorage IDynamicDialogPartOwner.LiveStorage => ((IDynamicDialogPartOwner)_form)?.LiveStorage;

        bool IDynamicDialogPartOwner.AllowChangeHeightOfHostControl => ((IDynamicDialogPartOwner)_form)?.AllowChangeHeightOfHostControl ?? false;

        void IDynamicDialogPartOwner.NotifyControlValueChanged(
            WebStyleFieldDefinitionBase fieldDefinition,
            object control,
            object newControlValue,
            bool isLive) => ((IDynamicDialogPartOwner)_form)?.NotifyControlValueChanged(
                fieldDefinition,
                control, 
                newControlValue, 
                isLive);
        #endregion IDynamicDialogPartOwner

        #region IModifyAware

        /// <summary>
        /// Requires a live form: once disposeForm has set _form to null, both accessors throw.
        /// </summary>
        bool IModifyAware.IsModified
        {
            get => ((IModifyAware)_form).IsModified;
            set => ((IModifyAware)_form).IsModified = value;
        }

        #endregion IModifyAware

        #endregion Unkritisch
    }
}
