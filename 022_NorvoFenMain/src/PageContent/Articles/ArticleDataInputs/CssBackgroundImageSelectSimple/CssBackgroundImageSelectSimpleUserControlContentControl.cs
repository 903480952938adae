/*
 * Edits one CSS background setting (image, repeat, attachment, size and position) that is stored
 * under a field name in a value dictionary, and shows a live HTML preview of it. SetInformation
 * keeps a clone of the caller's dictionary as the working copy. FillItemToControls reads the model
 * from that copy into the controls. Each control edit restarts a debounce timer, and its tick runs
 * fillToModel to write the controls back, notify listeners and redraw the preview. The image
 * buttons change the image id directly through the controller. doFillToModelForOK copies the
 * working model back into the caller's dictionary on OK, GetModel and GetInformation.
 */
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZetaAsync;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Assets.Images;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelect.Helper;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImage;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;
using NorvoFen.RuntimeGui.MiscControls;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple
{
    public partial class CssBackgroundImageSelectSimpleUserControlContentControl : DevExpressXtraUserControlBase, ISimpleEditControl, IModifyAware
    {

        #region Properties and Fields

        /// <summary>
        /// Raised only for changes passed as major, which are the image select, edit and delete
        /// paths. Debounced edits of size, position, repeat or attachment skip it and use the
        /// _valueChanged callback alone.
        /// </summary>
        public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;

        bool IModifyAware.IsModified { get; set; }

        /// <summary>
        /// Marks the owner as modified first, then raises EditControlValueChanged if the change is
        /// major, and always passes the current model to the callback. The model comes from
        /// GetModel, which runs doFillToModelForOK, so each notification also writes the controls
        /// into the working copy and copies the result into the caller's original dictionary.
        /// </summary>
        private void notifyEditControlValueChanged(bool somethingMajorChanged)
        {
            _owner?.ModificationController?.MarkAsModified(false);
            if (somethingMajorChanged)
            {
                EditControlValueChanged?.Invoke(
                    this, new CssBackgroundImageSelectSimpleEditControlValueChangedEventArgs(true));
            }
            _valueChanged?.Invoke(GetModel());
        }

        /// <summary>
        /// Used only to ask, through IIsNew, whether the parent item is new; that answer goes to
        /// the controller's DeleteModel calls.
        /// </summary>
        private ISimpleLiveNameValueStorage _liveOtherValues;
        /// <summary>
        /// Working copy, cloned from the caller's dictionary in SetInformation; every read and
        /// write of the model in this control goes through it.
        /// </summary>
        private StringObjectDictionary _values;
        /// <summary>
        /// The caller's own dictionary; it receives the model only through doFillToModelForOK.
        /// </summary>
        private StringObjectDictionary _originalValues;
        private string _fieldName;
        private RuntimeBusinessLogic.Layouts.Styles.Articles.IArticleStyleLike _style;
        private ISimpleEditControlOwner _owner;
        private bool _initialized;
        private bool _isNew;
        /// <summary>
        /// Starts as true so change events raised while the controls are first built and filled are
        /// ignored; FillItemToControls sets it back to false when it ends.
        /// </summary>
        private bool _duringFill = true;
        private readonly int _initialBottomPanelY;
        private readonly int _initialDeltaY;
        /// <summary>
        /// Tells fillToModel where the position comes from: true means the checked grid button,
        /// false means the spin edits and unit combos, and null means leave model.Position as it
        /// is. fillToModel resets it to null after each successful write.
        /// </summary>
        private bool? _posButtonsChanged = null;
        /// <summary>
        /// The nine position grid buttons, in row order. Each Tag holds "x|y" percentages, for
        /// example "100|50" for the right middle button. The field stays null in design mode, where
        /// the constructor does not assign it.
        /// </summary>
        private readonly MyInDialogCheckButton[] _posButtons;
        private Action<CssBackgroundImageSelectSimpleModel> _valueChanged;

        #endregion

        #region Ctor

        public CssBackgroundImageSelectSimpleUserControlContentControl()
        {
            InitializeComponent();
            // Under the designer only InitializeComponent runs, so the grid array, the unit lists
            // and the spin/unit bindings exist only at run time.
            if (DesignModeHelper.IsDesignMode)
            {
                // Dann laden wir nichts.
                // Das ist sonst sehr langsam im Designermodus.
            }
            else
            {
                mainTablePanel.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
                myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
                myNormalTablePanel2.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
                myNormalTablePanel3.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
                myNormalTablePanel4.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
                myNormalTablePanel5.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
                myNormalTablePanel6.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
                _posButtons = [
                    buttonTopLeft, buttonTop, buttonTopRight,
                    buttonLeft, buttonCenterMiddle, buttonRight,
                    buttonBottomLeft, buttonBottom, buttonBottomRight
                ];
                // The third argument is true for the size pairs and false for the position pairs.
                // Only the size paths (putSize, getSize, DoUpdateUI) treat the unit "auto" as a
                // special case.
                CssComboBoxUnitHelper.FillCssUnits(sizeXUnitComboBox, false, true);
                CssComboBoxUnitHelper.FillCssUnits(sizeYUnitComboBox, false, true);
                CssComboBoxUnitHelper.FillCssUnits(positionXUnitComboBox, false, false);
                CssComboBoxUnitHelper.FillCssUnits(positionYUnitComboBox, false, false);
                // Couples each value spin edit with its unit combo; the coupling itself lives in
                // CssComboBoxUnitHelper.
                CssComboBoxUnitHelper.BindEnsureUnitHandler(sizeXSpinEdit, sizeXUnitComboBox);
                CssComboBoxUnitHelper.BindEnsureUnitHandler(sizeYSpinEdit, sizeYUnitComboBox);
                CssComboBoxUnitHelper.BindEnsureUnitHandler(positionXValueSpinEdit, positionXUnitComboBox);
                CssComboBoxUnitHelper.BindEnsureUnitHandler(positionYValueSpinEdit, positionYUnitComboBox);
                // Replaces the designer tooltip with the same text preceded by a zero-width space
                // (U+200B).
                buttonDeleteImage.ToolTip = "\u200BKein Bild";
            }
        }

        #endregion

        #region Methods

        #region ISimpleEditControl Member

        void ISimpleEditControl.SetOwner(ISimpleEditControlOwner owner)
        {
            this._owner = owner;
        }

        /// <summary>
        /// Must run before the control is used. The working copy, field name, style and callback
        /// set here are read by every other method, and the values dictionary must not be null
        /// because it is cloned at once.
        /// </summary>
        internal void SetInformation(
            StringObjectDictionary values,
            string fieldName,
            RuntimeBusinessLogic.Layouts.Styles.Articles.IArticleStyleLike articleStyle,
            bool isNew,
            ISimpleLiveNameValueStorage liveOtherValues,
            bool showOKButton,
            Action<CssBackgroundImageSelectSimpleModel> valueChanged)
        {
            this._liveOtherValues = liveOtherValues;
            this._values = (StringObjectDictionary)values.Clone();
            this._originalValues = values;
            this._fieldName = fieldName;
            this._style = articleStyle;
            this._valueChanged = valueChanged;
            // On the first call checkInitialize already fills the controls, the preview and the
            // image name, so the second pass below runs only on later calls or for a new item.
            var redraw2 = checkInitialize();
            if (!showOKButton)
            {
                // Without the OK button, the separator row and the button row of the outer table
                // are hidden, so the editor fills the whole height.
                mainTablePanel.Rows[1].Visible = false;
                CmdOK.SetParentTablePanelRowVisibility(false);
            }
            this._isNew = isNew;
            // Defaults come from the style's field definition whose name matches the field name,
            // ignoring case. They overwrite the working copy after checkInitialize, which is why a
            // new item is filled into the controls a second time below.
            if (isNew)
            {
                var cssBackgroundImageSelectSimpleModel = CssBackgroundImageSelectSimpleController.GetDefaults(
                    this._style?.FieldDefinitions?.First(fd => fd.Name.EqualsNoCase(this._fieldName)).Defaults);
                CssBackgroundImageSelectSimpleController.PutModel(this._values, this._fieldName, cssBackgroundImageSelectSimpleModel);
            }
            if (!redraw2 || isNew)
            {
                this.FillItemToControls();
                this.showHideMovePanels();

                this.updatePreview();
                this.handleImageChanged();
            }
            ((IModifyAware)this).IsModified = true;
        }

        void ISimpleEditControl.SetItem(RuntimeBusinessLogic.Layouts.Configuration.LayoutConfigurationItem item)
        {
        }

        #endregion

        #region Events

        public event EventHandler OKClicked;

        public event EventHandler NeedOpenDropDown;

        /// <summary>
        /// The OK button also has DialogResult OK, so a hosting form can close on it; the model is
        /// written back before OKClicked is raised.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            doFillToModelForOK();
            OKClicked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the controls into the working copy and then puts that same model into the
        /// caller's original dictionary. The returned model is the one stored in both places.
        /// </summary>
        private CssBackgroundImageSelectSimpleModel doFillToModelForOK()
        {
            this.fillToModel();
            var cssBackgroundImageSimpleModel
                = CssBackgroundImageSelectSimpleController.GetModel(this._values, _fieldName);
            CssBackgroundImageSelectSimpleController.PutModel(
                this._originalValues,
                _fieldName,
                cssBackgroundImageSimpleModel);
            return cssBackgroundImageSimpleModel;
        }

        /// <summary>
        /// Sets _duringFill for the whole method so that setting the editors does not restart the
        /// debounce timer or change _posButtonsChanged.
        /// </summary>
        public override void FillItemToControls()
        {
            base.FillItemToControls();
            _duringFill = true;
            var model = CssBackgroundImageSelectSimpleController.GetModel(this._values, this._fieldName);
            this.fixCheckEdit.Checked = model?.Attachment.EqualsNoCase("fixed") == true;
            // Repeat "repeat" checks both boxes, "repeat-x" checks only X and "repeat-y" checks
            // only Y. This matches what buildRepeat writes, so values round-trip.
            this.repeatXCheckEdit.Checked = model?.Repeat.ContainsNoCase("repeat-x") == true
                || model?.Repeat.EqualsNoCase("repeat") == true;
            this.repeatYCheckEdit.Checked = model?.Repeat.ContainsNoCase("repeat-y") == true
                || model?.Repeat.EqualsNoCase("repeat") == true;
            List<string> parts;
            switch (model?.Size ?? string.Empty)
            {
                case "cover":
                case "contain":
                    this.sizeComboBox.EditValue = model?.Size;
                    putSize("auto", this.sizeXSpinEdit, this.sizeXUnitComboBox);
                    putSize("auto", this.sizeYSpinEdit, this.sizeYUnitComboBox);
                    break;

                // An empty size selects "cover" in the combo. Splitting the empty string and
                // padding then leaves both axes at "auto".
                case "":
                    this.sizeComboBox.EditValue = "cover";
                    parts = CssBackgroundImageHelper.Split(model?.Size ?? string.Empty, ' ').ToList();
                    while (parts.Count < 2)
                    {
                        parts.Add("auto");
                    }
                    putSize(parts[0], sizeXSpinEdit, sizeXUnitComboBox);
                    putSize(parts[1], sizeYSpinEdit, sizeYUnitComboBox);
                    break;

                // Any other size is shown as an explicit pair. For example "120px" splits to
                // ["120px"], is padded to ["120px", "auto"], and so puts 120 px on X and "auto" on
                // Y.
                default:
                    this.sizeComboBox.EditValue = "size";
                    parts = CssBackgroundImageHelper.Split(model?.Size ?? string.Empty, ' ').ToList();
                    while (parts.Count < 2)
                    {
                        parts.Add("auto");
                    }
                    putSize(parts[0], sizeXSpinEdit, sizeXUnitComboBox);
                    putSize(parts[1], sizeYSpinEdit, sizeYUnitComboBox);
                    break;
            }
            // A missing axis defaults to "center". Keywords become percentages before they go into
            // the editors, for example "left top" becomes "0%" and "0%", while "12px 30%" is kept
            // as it is.
            var posParts = CssBackgroundImageHelper.Split(model?.Position ?? string.Empty, ' ').ToList();
            while (posParts.Count < 2)
            {
                posParts.Add("center");
            }
            if (!isSnapXFromPredefined(posParts[0], out string posX))
            {
                posX = posParts[0];
            }
            if (!isSnapYFromPredefined(posParts[1], out string posY))
            {
                posY = posParts[1];
            }
            putPosition(posX, positionXValueSpinEdit, positionXUnitComboBox);
            putPosition(posY, positionYValueSpinEdit, positionYUnitComboBox);
            string temp;
            // The grid button is checked only when both axes are 0%, 50% or 100%. The match key is
            // built from the spin edit values cast to int, so "0%" and "100%" look for the button
            // tagged "0|100".
            if (isSnapXFromPercentage(posX, out temp)
                && isSnapYFromPercentage(posY, out temp))
            {
                var match = $"{(int)this.positionXValueSpinEdit.Value}|{(int)this.positionYValueSpinEdit.Value}";
                this._posButtons.First(b => (string)b.Tag == match).Checked = true;
            }
            _duringFill = false;
        }

        /// <summary>
        /// "auto" clears the spin value and puts "auto" in the unit combo, which DoUpdateUI then
        /// uses to disable the spin edit.
        /// </summary>
        private static void putSize(
            string value,
            MySpinEdit valueControl,
            MyComboBoxEdit unitControl)
        {
            if (value == "auto")
            {
                valueControl.EditValue = null;
                unitControl.EditValue = value;
                return;
            }
            CssComboBoxUnitHelper.SetValue(valueControl, unitControl, value);
        }

        private static void putPosition(
            string value,
            MySpinEdit valueControl,
            MyComboBoxEdit unitControl)
        {
            CssComboBoxUnitHelper.SetValue(valueControl, unitControl, value);
        }

        /// <summary>
        /// Returns "auto" when it is the chosen unit and ignores the spin value. Otherwise the
        /// helper joins the value and unit, for example "120px".
        /// </summary>
        private static string getSize(
            MySpinEdit valueControl,
            MyComboBoxEdit unitControl)
        {
            if (unitControl.Text == "auto")
            {
                return unitControl.Text;
            }
            return CssComboBoxUnitHelper.GetValue(valueControl, unitControl);
        }

        private static string getPosition(
            MySpinEdit valueControl,
            MyComboBoxEdit unitControl)
        {
            return CssComboBoxUnitHelper.GetValue(valueControl, unitControl);
        }

        /// <summary>
        /// The preview URL is built from the model in the working copy, so fillToModel must run
        /// first if the controls hold newer values. The final PerformUpdateUI refreshes the button
        /// and spin-edit states.
        /// </summary>
        private void updatePreview()
        {
            var model = CssBackgroundImageSelectSimpleController.GetModel(this._values, this._fieldName);
            this.previewControl.Navigate(HtmlPreviewPreparer.MakeUrlToShowInWebbrowser(model));

            this.PerformUpdateUI(null);
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The edit and delete buttons need a non-empty image id. Edit is then disabled again
            // if the asset can't be found or is an SVG image. Each size spin edit is disabled
            // while its unit is "auto".
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
                var model = CssBackgroundImageSelectSimpleController.GetModel(this._values, this._fieldName);
                this.buttonEditImage.Enabled = this.buttonDeleteImage.Enabled = !string.IsNullOrEmpty(model?.ImageObjectID);

                this.sizeXSpinEdit.Enabled = this.sizeXUnitComboBox.Text != "auto";

                this.sizeYSpinEdit.Enabled = this.sizeYUnitComboBox.Text != "auto";
                if (this.buttonEditImage.Enabled)
                {
                    var wia = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(model?.ImageObjectID);
                    this.buttonEditImage.Enabled = (wia != null && !wia.IsSvgImage);
                }
            }
        }

        /// <summary>
        /// Runs its setup only once per instance. On that first run it sets _posButtonsChanged to
        /// true before fillToModel, so a position that snaps to a grid button is written back in
        /// keyword form; if no button is checked, the position stays as it is. It returns true only
        /// on that first run.
        /// </summary>
        private bool checkInitialize()
        {
            if (!this._initialized)
            {
                this._initialized = true;
                this.InitiallyFillLists();
                this.FillItemToControls();
                _posButtonsChanged = true;
                this.fillToModel();

                this.showHideMovePanels();

                this.updatePreview();
                this.handleImageChanged();
                this.PerformUpdateUI(null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Refreshes the name, notifications and preview only when the edit dialog reports a
        /// change. NeedOpenDropDown is raised in both cases.
        /// </summary>
        private void buttonEditImage_Click(object sender, EventArgs e)
        {
            var model = CssBackgroundImageSelectSimpleController.GetModel(this._values, this._fieldName);
            var imageObjectId = model?.ImageObjectID;
            var image = string.IsNullOrEmpty(imageObjectId)
                ? null
                : MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(imageObjectId);
            if (AssetManagementImagesUIEditingController.EditImage(image, null))
            {
                this.handleImageChanged();
                this.notifyEditControlValueChanged(true);
                this.updatePreview();
            }
            this.notifyNeedOpenDropDown();
        }

        /// <summary>
        /// On a chosen image, DeleteModel is called with the new image's ObjectID before the
        /// model's ImageObjectID is set to an id built by WebHelper for that object. The last
        /// argument tells the controller whether this item or its parent counts as new.
        /// NeedOpenDropDown is raised even when the import returns nothing.
        /// </summary>
        private void buttonSelectImage_Click(object sender, EventArgs e)
        {
            var image = AssetManagementImagesUIHelper.QuickImportImageNew(true, null);
            if (image.IsNullOrEmpty() == false && image != null)
            {
                CssBackgroundImageSelectSimpleController.DeleteModel(
                    this._values, this._fieldName, MainHost.Instance.Project, true, 
                    image.ObjectID, this._isNew || this.checkParentIfNew());
                var cssBackgroundImageSimpleModel = CssBackgroundImageSelectSimpleController.GetModel(this._values, this._fieldName);
                if (cssBackgroundImageSimpleModel != null)
                {
                    cssBackgroundImageSimpleModel.ImageObjectID = WebHelper
                        .BuildObjectIDString(image.ObjectID, ObjectType.Images);
                    CssBackgroundImageSelectSimpleController.PutModel(
                        this._values, 
                        this._fieldName, 
                        cssBackgroundImageSimpleModel);
                }
                this.handleImageChanged();
                this.notifyEditControlValueChanged(true);
                this.updatePreview();
            }
            this.notifyNeedOpenDropDown();
        }

        /// <summary>
        /// True only when the live value storage implements IIsNew and reports itself as new.
        /// </summary>
        private bool checkParentIfNew()
        {
            return this._liveOtherValues is IIsNew inew && inew.CheckIsNew();
        }

        private void notifyNeedOpenDropDown()
        {
            this.NeedOpenDropDown?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Unlike select and edit, this path does not raise NeedOpenDropDown.
        /// </summary>
        private void buttonDeleteImage_Click(object sender, EventArgs e)
        {
            CssBackgroundImageSelectSimpleController.DeleteModel(
                this._values, this._fieldName, MainHost.Instance.Project, true, null, this._isNew || this.checkParentIfNew());
            this.handleImageChanged();
            this.notifyEditControlValueChanged(true);
            this.updatePreview();
        }

        /// <summary>
        /// Shows the asset name, or empty text when there is no id or the asset is not found, and
        /// always reports a major change.
        /// </summary>
        private void handleImageChanged()
        {
            var model = CssBackgroundImageSelectSimpleController.GetModel(this._values, this._fieldName);
            var imageObjectId = model?.ImageObjectID;
            var image = string.IsNullOrEmpty(imageObjectId)
                ? null
                : MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(imageObjectId);
            this.imageNameControl.Text = image?.Name ?? string.Empty;
            this.notifyEditControlValueChanged(true);
        }

        /// <summary>
        /// The X and Y size rows are shown only when the size combo reads "size"; for "cover" and
        /// "contain" they are hidden. Redrawing is paused while both rows change.
        /// </summary>
        private void showHideMovePanels()
        {
            var isSize = ((sizeComboBox.Text.Trim()).EqualsNoCase("size"));
            using (new ControlRedrawPauser(this))
            {
                sizeXSpinEdit.SetParentTablePanelRowVisibility(isSize);
                sizeYSpinEdit.SetParentTablePanelRowVisibility(isSize);
            }
        }

        private void sizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_duringFill)
            {
                return;
            }
            this.showHideMovePanels();
            this.startChangedTimer();
        }

        /// <summary>
        /// Sets every grid button's AllowAllUnchecked to false, and sets the flag so the next tick
        /// takes the position from the checked button and not from the spin edits.
        /// </summary>
        private void buttonPosition_Click(object sender, EventArgs e)
        {
            if (_duringFill)
            {
                return;
            }
            foreach (var btn in _posButtons)
            {
                btn.AllowAllUnchecked = false;
            }
            _posButtonsChanged = true;
            this.startChangedTimer();
        }

        /// <summary>
        /// Each of the four position editors sets the flag to false, so the next tick reads the
        /// position from the spin edits and unit combos.
        /// </summary>
        private void positionXValueSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (_duringFill)
            {
                return;
            }
            _posButtonsChanged = false;
            this.startChangedTimer();
        }

        private void positionXUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_duringFill)
            {
                return;
            }
            _posButtonsChanged = false;
            this.startChangedTimer();
        }

        private void positionYValueSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (_duringFill)
            {
                return;
            }
            _posButtonsChanged = false;
            this.startChangedTimer();
        }

        private void positionYUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_duringFill)
            {
                return;
            }
            _posButtonsChanged = false;
            this.startChangedTimer();
        }

        /// <summary>
        /// The size, repeat and attachment handlers only restart the timer; fillToModel reads those
        /// controls on every tick whatever the flag says.
        /// </summary>
        private void sizeXSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (_duringFill)
            {
                return;
            }
            this.startChangedTimer();
        }

        private void sizeXUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_duringFill)
            {
                return;
            }
            this.startChangedTimer();
        }

        private void sizeYSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (_duringFill)
            {
                return;
            }
            this.startChangedTimer();
        }

        private void sizeYUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_duringFill)
            {
                return;
            }
            this.startChangedTimer();
        }

        private void repeatXCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (_duringFill)
            {
                return;
            }
            this.startChangedTimer();
        }

        private void repeatYCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (_duringFill)
            {
                return;
            }
            this.startChangedTimer();
        }

        private void fixCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (_duringFill)
            {
                return;
            }
            this.startChangedTimer();
        }

        /// <summary>
        /// Does nothing when the working copy holds no model. In that case _posButtonsChanged is
        /// not reset, so a pending grid or spin choice carries over to the next call.
        /// </summary>
        private void fillToModel()
        {
            var model = CssBackgroundImageSelectSimpleController.GetModel(this._values, this._fieldName);
            if (model == null)
            {
                return;
            }
            model.Repeat = this.buildRepeat();
            model.Attachment = this.buildAttachment();

            // "cover" and "contain" are stored as they are. Otherwise the two axes are joined with
            // a space, for example 120 px and auto give "120px auto".
            model.Size = this.sizeComboBox.Text is "cover" or "contain"
                ? this.sizeComboBox.Text
                : $"{getSize(this.sizeXSpinEdit, this.sizeXUnitComboBox)} {getSize(this.sizeYSpinEdit, this.sizeYUnitComboBox)}";

            if (_posButtonsChanged.HasValue)
            {
                if (_posButtonsChanged.Value)
                {
                    // With the button tagged "100|50" checked, the spin edits are set to "100%"
                    // and "50%", and the model is given the keywords "right center".
                    var btn = _posButtons.FirstOrDefault(b => b.Checked);
                    if (btn != null)
                    {
                        var nums = ((string)btn.Tag).Split('|');
                        var numX = nums[0] + "%";
                        var numY = nums[1] + "%";

                        string posX;
                        isSnapXFromPercentage(numX, out posX);
                        string posY;
                        isSnapYFromPercentage(numY, out posY);
                        putPosition(numX, positionXValueSpinEdit, positionXUnitComboBox);
                        putPosition(numY, positionYValueSpinEdit, positionYUnitComboBox);
                        model.Position = $"{posX} {posY}";
                    }
                }
                else
                {
                    var posX = getPosition(this.positionXValueSpinEdit, this.positionXUnitComboBox);
                    var posY = getPosition(this.positionYValueSpinEdit, this.positionYUnitComboBox);
                    string snapX;
                    string snapY;
                    // Percentages that land on the grid are stored as keywords and check the
                    // matching button; for example 50% and 0% give "center top" and check "50|0".
                    // Any other pair, such as "12px 30%", is stored as typed, and every button is
                    // unchecked with AllowAllUnchecked set to true.
                    if (isSnapXFromPercentage(posX, out snapX)
                        && isSnapYFromPercentage(posY, out snapY))
                    {
                        var match = $"{(int)this.positionXValueSpinEdit.Value}|{(int)this.positionYValueSpinEdit.Value}";
                        _posButtons.ForEach(btn => btn.AllowAllUnchecked = false);
                        _posButtons.First(b => (string)b.Tag == match).Checked = true;
                        model.Position = $"{snapX} {snapY}";                        
                    }
                    else
                    {
                        _posButtons.ForEach(btn => { btn.AllowAllUnchecked = true; btn.Checked = false; });
                        model.Position = $"{posX} {posY}";
                    }
                }
            }
            _posButtonsChanged = null;
            CssBackgroundImageSelectSimpleController.PutModel(this._values, this._fieldName, model);
        }

        /// <summary>
        /// Maps only the exact strings "0%", "50%" and "100%" to left, center and right. For any
        /// other string, such as "50.5%" or "50 %", it returns false with a null output.
        /// </summary>
        private static bool isSnapXFromPercentage(string posX, out string snapX)
        {
            switch (posX)
            {
                case "0%":
                    snapX = "left";
                    return true;

                case "50%":
                    snapX = "center";
                    return true;

                case "100%":
                    snapX = "right";
                    return true;
                default:
                    snapX = null;
                    return false;
            }
        }

        /// <summary>
        /// Inverse of isSnapXFromPercentage; any value other than the three keywords, lengths
        /// included, returns false.
        /// </summary>
        private static bool isSnapXFromPredefined(string posX, out string snapX)
        {
            switch (posX)
            {
                case "left":
                    snapX = "0%";
                    return true;

                case "center":
                    snapX = "50%";
                    return true;

                case "right":
                    snapX = "100%";
                    return true;

                default:
                    snapX = null;
                    return false;
            }
        }

        private static bool isSnapYFromPercentage(string posY, out string snapY)
        {
            switch (posY)
            {
                case "0%":
                    snapY = "top";
                    return true;

                case "50%":
                    snapY = "center";
                    return true;

                case "100%":
                    snapY = "bottom";
                    return true;

                default:
                    snapY = null;
                    return false;
            }
        }

        private static bool isSnapYFromPredefined(string posY, out string snapY)
        {
            switch (posY)
            {
                case "top":
                    snapY = "0%";
                    return true;

                case "center":
                    snapY = "50%";
                    return true;

                case "bottom":
                    snapY = "100%";
                    return true;

                default:
                    snapY = null;
                    return false;
            }
        }

        /// <summary>
        /// Both boxes give "repeat", one box gives "repeat-x" or "repeat-y", and neither gives
        /// "no-repeat", so the result is never empty.
        /// </summary>
        private string buildRepeat()
        {
            var result = new StringBuilder();
            var repeatX = this.repeatXCheckEdit.Checked;
            if (repeatX)
            {
                if (this.repeatYCheckEdit.Checked)
                {
                    result.Append("repeat");
                }
                else
                {
                    result.Append("repeat-x");
                }
            }
            else
            {
                if (this.repeatYCheckEdit.Checked)
                {
                    result.Append("repeat-y");
                }
            }
            if (result.Length <= 0)
            {
                result.Append("no-repeat");
            }
            return result.ToString().Trim();
        }

        /// <summary>
        /// Returns "fixed" when the box is checked and an empty string otherwise.
        /// </summary>
        private string buildAttachment()
        {
            var result = new StringBuilder();
            if (this.fixCheckEdit.Checked)
            {
                result.Append("fixed");
            }
            return result.ToString().Trim();
        }

        /// <summary>
        /// Stopping before starting restarts the countdown, so a quick run of edits ends in one
        /// tick after the last one (interval 200 ms in the designer).
        /// </summary>
        private void startChangedTimer()
        {
            this.changedTimer.Stop();
            this.changedTimer.Start();
        }

        private void changedTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each burst of edits write once, as a minor change, and redraw
            // the preview once.
            this.changedTimer.Stop();
            this.fillToModel();
            this.notifyEditControlValueChanged(false);
            this.updatePreview();
        }

        /// <summary>
        /// Writes the controls back to the original dictionary, then also copies the model into the
        /// given dictionary when it is a different instance. If the model is empty, it is deleted
        /// from the given dictionary through the controller.
        /// </summary>
        public void GetInformation(StringObjectDictionary values, string fieldName)
        {
            this.doFillToModelForOK();
            if (values != this._values)
            {
                var cssBackgroundImageSimpleModel
                    = CssBackgroundImageSelectSimpleController.GetModel(this._values, this._fieldName);
                CssBackgroundImageSelectSimpleController.PutModel(values, fieldName, cssBackgroundImageSimpleModel);
            }
            var model = CssBackgroundImageSelectSimpleController.GetModel(this._values, this._fieldName);
            if (model.IsEmpty())
            {
                CssBackgroundImageSelectSimpleController.DeleteModel(values, fieldName, MainHost.Instance.Project, true, null, 
                    this._isNew || this.checkParentIfNew());
            }
        }

        #endregion

        #region Misc

        /// <summary>
        /// Resolves the asset from the image id in the working copy; the controls' pending,
        /// undebounced edits are not applied first.
        /// </summary>
        public WebImageAsset SelectedImage
        {
            get
            {
                var model = CssBackgroundImageSelectSimpleController.GetModel(this._values, this._fieldName);
                return MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(model?.ImageObjectID);
            }
        }

        /// <summary>
        /// Not a pure getter: it writes the controls into the working copy and the original
        /// dictionary, as doFillToModelForOK does.
        /// </summary>
        public CssBackgroundImageSelectSimpleModel GetModel()
        {
            return doFillToModelForOK();
        }

        /// <summary>
        /// The model is stored first and then filled into the controls under _duringFill, so the
        /// handlers don't start the timer; the preview is redrawn at the end.
        /// </summary>
        public void SetModel(CssBackgroundImageSelectSimpleModel model)
        {
            CssBackgroundImageSelectSimpleController.PutModel(this._values, this._fieldName, model);
            this.FillItemToControls();
            this.updatePreview();
        }

        #endregion

        #endregion

    }
}
