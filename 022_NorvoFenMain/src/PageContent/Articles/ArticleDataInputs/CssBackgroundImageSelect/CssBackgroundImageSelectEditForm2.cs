/*
 * Edits a CSS background (color, image, size, position, repeat and attachment) that is kept in a
 * StringObjectDictionary under one field name, with a live WebView2 preview. SetInformation must
 * run before the form loads. It clones the caller's dictionary, and every edit goes to that copy,
 * which doStore writes back to the original on OK or on close. On load the model is pushed into
 * the controls while _duringFill mutes the change handlers. After that, each user edit restarts a
 * short timer whose tick rebuilds the model from the controls and reloads the preview. Position is
 * kept in step between a 3×3 button grid and X/Y value and unit editors, with _posButtonsChanged
 * recording which side changed last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MoreLinq;
using ZetaShortPaths;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.Html.WebView2Simple;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelect.Helper;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImage;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelect
{
    /// <summary>
    /// Modal dialog whose controls mirror one background model read and written through
    /// CssBackgroundImageSelectController.
    /// </summary>
    public class CssBackgroundImageSelectEditForm2 : DevExpressXtraFormBase
    {
      
        /// <summary>
        /// Created in InitiallyFillLists on top of placeholderBackColorActive, so it is null until
        /// the form's Load handler has run.
        /// </summary>
        private ColorSelectWithFormUserControl _backColorActiveEditor;

        /// <summary>
        /// Working copy cloned in SetInformation. Every edit, preview and image change reads or
        /// writes this copy only.
        /// </summary>
        private StringObjectDictionary _values;
        /// <summary>
        /// The caller's dictionary. It is written only by doStore, so closing with Cancel while a
        /// cancel button is shown leaves it unchanged.
        /// </summary>
        private StringObjectDictionary _originalValues;
        private string _fieldName;
        private IArticleStyleLike _article;

        private readonly int _initialBottomPanelY;
        private readonly int _initialDeltaY;

        /// <summary>
        /// True means a grid button was clicked, so the grid overrides the X/Y editors. False means
        /// an editor changed, so the grid follows the editors. Null means no position change is
        /// pending. fillToModel consumes the flag and resets it to null.
        /// </summary>
        private bool? _posButtonsChanged = null;
        /// <summary>
        /// Grid buttons in row order. Each Tag holds "x|y" percentages (0, 50 or 100), such as
        /// "100|0" for top right, and lookups match against these Tags.
        /// </summary>
        private readonly MyInDialogCheckButton[] _posButtons;

        /// <summary>
        /// Full window width as laid out by the designer, used by expand.
        /// </summary>
        private readonly int _expandedWidth;
        /// <summary>
        /// Narrower width used by collapse, computed once in the constructor from the layout as
        /// designed.
        /// </summary>
        private readonly int _collapsedWidth;

        private bool _isCollapsed = false;
        private bool _haveCancelButton = false;

        private System.ComponentModel.IContainer components;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton CmdCancel;
        private MySimpleButton CmdOK;
        private MyFormFooterSimpleButton buttonSelectImage;
        private MyFormFooterSimpleButton buttonEditImage;
        private MyFormFooterSimpleButton buttonDeleteImage;
        private MyInDialogCheckButton buttonTopLeft;
        private MyLabelControl labelPosition;
        private MyInDialogCheckButton buttonBottomRight;
        private MyInDialogCheckButton buttonRight;
        private MyInDialogCheckButton buttonTopRight;
        private MyInDialogCheckButton buttonBottom;
        private MyInDialogCheckButton buttonCenterMiddle;
        private MyInDialogCheckButton buttonTop;
        private MyInDialogCheckButton buttonBottomLeft;
        private MyInDialogCheckButton buttonLeft;
        private MyCheckEdit repeatYCheckEdit;
        private MyCheckEdit fixCheckEdit;
        private MyCheckEdit repeatXCheckEdit;
        private MyLabelControl myLabelControl2;
        private MyLabelControl myLabelControl1;
        private MyLabelControl myLabelControl3;
        private MyComboBoxEdit sizeComboBox;
        private MyLabelControl myLabelControl5;
        private MyLabelControl myLabelControl4;
        private MyComboBoxEdit positionXUnitComboBox;
        private MyComboBoxEdit positionYUnitComboBox;
        private MyComboBoxEdit sizeYUnitComboBox;
        private MyComboBoxEdit sizeXUnitComboBox;
        private MySpinEdit positionYValueSpinEdit;
        private MySpinEdit positionXValueSpinEdit;
        private MySpinEdit sizeYSpinEdit;
        private MySpinEdit sizeXSpinEdit;
        private MySpinEdit placeholderBackColorActive;
        private MyLabelControl labelColor;
        private SimpleWebView2Browser previewControl;
        private MyLabelControl myLabelControl8;
        private MyLabelControl myLabelControl7;
        private MyLabelControl imageNameControl;
        private System.Windows.Forms.Timer changedTimer;
        private MyLabelControl myLabelControl9;
        private MyFormFooterCheckButton buttonExpandCollapse;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFormMainContentTablePanel myFormMainContentTablePanel1;
        private MyNormalTablePanel myNormalTablePanel1;
        private MyNormalTablePanel myNormalTablePanel2;
        private MyNormalTablePanel myNormalTablePanel3;
        private MyFooterTablePanel tablePanel1;
        private MyNormalTablePanel myNormalTablePanel4;
        private MyNormalTablePanel myNormalTablePanel5;
        private MyNormalTablePanel myNormalTablePanel6;
        private MyLabelControl dummySizeLabel;

        public CssBackgroundImageSelectEditForm2()
        {
            // Set before InitializeComponent so that change events raised while the designer code
            // assigns initial values do not start the timer.
            _duringFill = true;
            InitializeComponent();

            if (DesignModeHelper.IsDesignMode == false)
            {
                _posButtons = new[]
                {buttonTopLeft, buttonTop, buttonTopRight, buttonLeft, buttonCenterMiddle, buttonRight, buttonBottomLeft, buttonBottom, buttonBottomRight};
                _expandedWidth = Width;
                // Removes the part of the client area to the right of labelPosition.Left. The next
                // lines then subtract a further width: the gap between labelPosition and the
                // expand/collapse button, less labelColor's left offset.
                _collapsedWidth = Width - (ClientSize.Width - labelPosition.Left);
                
                var widthButtonCommon = (labelPosition.Left - buttonExpandCollapse.Right);
                var widthButtonDifference = widthButtonCommon - labelColor.Left;
                _collapsedWidth -= widthButtonDifference;

                // The size and position unit lists are filled with a different third argument.
                // Only size values may be "auto", which putSize and getSize handle apart from the
                // helper.
                CssComboBoxUnitHelper.FillCssUnits(sizeXUnitComboBox, false, true);
                CssComboBoxUnitHelper.FillCssUnits(sizeYUnitComboBox, false, true);

                CssComboBoxUnitHelper.FillCssUnits(positionXUnitComboBox, false, false);
                CssComboBoxUnitHelper.FillCssUnits(positionYUnitComboBox, false, false);

                // Each spin edit is bound to its own unit combo. The same pairs must be used in
                // putSize, putPosition, getSize and getPosition.
                CssComboBoxUnitHelper.BindEnsureUnitHandler(sizeXSpinEdit, sizeXUnitComboBox);
                CssComboBoxUnitHelper.BindEnsureUnitHandler(sizeYSpinEdit, sizeYUnitComboBox);

                CssComboBoxUnitHelper.BindEnsureUnitHandler(positionXValueSpinEdit, positionXUnitComboBox);
                CssComboBoxUnitHelper.BindEnsureUnitHandler(positionYValueSpinEdit, positionYUnitComboBox);

                buttonDeleteImage.ToolTip = "\u200BKein Bild";
            }
        }

        /// <summary>
        /// Load sequence. The lists are filled first because FillItemToControls sets the color
        /// editor created there. Then the controls are filled. Setting _posButtonsChanged to true
        /// before fillToModel lets a checked grid button rewrite Position in keyword form; when no
        /// button is checked, Position is left as read. Last come the size rows, the preview, the
        /// image name and the enable states. This is an async void handler, so exceptions are
        /// reported through MainHost and not rethrown.
        /// </summary>
        private async void CssBackgroundImageSelectEditForm2_Load(object sender, EventArgs e)
        {
            try
            {
                if (DesignModeHelper.IsDesignMode == false)
                {
                    collapse();
                    CenterToParent();

                    await InitiallyFillLists();
                    await FillItemToControls();

                    _posButtonsChanged = true;
                    fillToModel();
                    
                    showHideMovePanels();
                    
                    updatePreview();
                    handleImageChanged();

                    PerformUpdateUI();
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private bool _duringFill = true;

        /// <summary>
        /// Hides every direct child of the form whose TabIndex is at least labelPosition's, narrows
        /// the window and switches the toggle's tooltip. expand reverses each step.
        /// </summary>
        private void collapse()
        {
            Controls
                .Cast<Control>()
                .ForEach(c =>
                {
                    if (c.TabIndex >= labelPosition.TabIndex) c.Visible = false;
                });
            this.Width = _collapsedWidth;
            buttonExpandCollapse.ToolTip = "Mehr";
            _isCollapsed = true;
        }

        private void expand()
        {
            Controls
                .Cast<Control>()
                .ForEach(c =>
                {
                    if (c.TabIndex >= labelPosition.TabIndex) c.Visible = true;
                });
            this.Width = _expandedWidth;
            buttonExpandCollapse.ToolTip = "Weniger";
            _isCollapsed = false;
        }

        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            ColorSelectHelper.CreateColorEditor(placeholderBackColorActive, out _backColorActiveEditor);
            _backColorActiveEditor.ValueChanged += backColorActiveEditor_ValueChanged;
        }

        /// <summary>
        /// Copies the model into the controls with _duringFill set, so none of the assignments
        /// below restart the timer or change _posButtonsChanged.
        /// </summary>
        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            _duringFill = true;

            // Model to controls.
            var model = CssBackgroundImageSelectController.GetModel(_values, _fieldName);

            _backColorActiveEditor.ControlValue = model.Color;
            
            // Attachment is matched without regard to case against "fixed". Any other value leaves
            // the check box cleared.
            fixCheckEdit.Checked = model.Attachment.EqualsNoCase("fixed");
            // "repeat" sets both repeat boxes. "repeat-x" and "repeat-y" each set only their own
            // box, which mirrors buildRepeat.
            repeatXCheckEdit.Checked = model.Repeat.ContainsNoCase("repeat-x") || model.Repeat.EqualsNoCase("repeat");
            repeatYCheckEdit.Checked = model.Repeat.ContainsNoCase("repeat-y") || model.Repeat.EqualsNoCase("repeat");

            List<string> positionStrings;
            // "cover" and "contain" pick that mode and set both size editors to auto. An empty
            // Size picks "cover". Any other value picks "size" and is split on spaces: "200px"
            // becomes ["200px", "auto"] after padding, so X gets 200 px and Y gets auto.
            switch (model.Size)
            {
                case "cover":
                case "contain":
                    sizeComboBox.EditValue = model.Size;
                    putSize("auto", sizeXSpinEdit, sizeXUnitComboBox);
                    putSize("auto", sizeYSpinEdit, sizeYUnitComboBox);
                    break;

                default:
                    sizeComboBox.EditValue = "size";
                    var sizesString = CssBackgroundImageHelper.Split(model.Size, ' ').ToList();
                    while (sizesString.Count < 2) sizesString.Add("auto");
                    putSize(sizesString[0], sizeXSpinEdit, sizeXUnitComboBox);
                    putSize(sizesString[1], sizeYSpinEdit, sizeYUnitComboBox);
                    break;

                case "":
                    sizeComboBox.EditValue = "cover";
                    var positionsString = CssBackgroundImageHelper.Split(model.Size, ' ').ToList();
                    while (positionsString.Count < 2) positionsString.Add("auto");
                    putSize(positionsString[0], sizeXSpinEdit, sizeXUnitComboBox);
                    putSize(positionsString[1], sizeYSpinEdit, sizeYUnitComboBox);
                    break;
            }
            // Missing position parts are padded with "center". For example, "left" becomes
            // ["left", "center"].
            positionStrings = CssBackgroundImageHelper.Split(model.Position, ' ').ToList();

            while (positionStrings.Count < 2) positionStrings.Add("center");
            string handledX;
            // A keyword is turned into a percentage before it is put into the editors. "right top"
            // becomes "100%" and "0%"; other values such as "20px" pass through as they are.
            if (isSnapXFromPredefined(positionStrings[0], out handledX) == false)
            {
                handledX = positionStrings[0];
            }
            string handledY;
            if (isSnapYFromPredefined(positionStrings[1], out handledY) == false)
            {
                handledY = positionStrings[1];
            }
            putPosition(handledX, positionXValueSpinEdit, positionXUnitComboBox);
            putPosition(handledY, positionYValueSpinEdit, positionYUnitComboBox);

            string dummy;
            // The grid is checked only when both parts are exactly 0%, 50% or 100%. In that case a
            // button with the Tag built from the integer spin values always exists, such as
            // "100|0" selecting buttonTopRight, so First cannot fail.
            if (isSnapXFromPercentage(handledX, out dummy) && isSnapYFromPercentage(handledY, out dummy))
            {
                var match = $"{(int) positionXValueSpinEdit.Value}|{(int) positionYValueSpinEdit.Value}";
                var matchButton = _posButtons.First(b => ((string) b.Tag) == match);
                matchButton.Checked = true;
            }

            _duringFill = false;
        }

        /// <summary>
        /// "auto" clears the numeric value and selects "auto" as the unit. Any other value is
        /// parsed into number and unit by CssComboBoxUnitHelper.
        /// </summary>
        private static void putSize(string value, MySpinEdit valueControl, MyComboBoxEdit unitControl)
        {
            if (value == "auto")
            {
                valueControl.EditValue = null;
                unitControl.EditValue = value;
            }
            else
            {
                CssComboBoxUnitHelper.SetValue(valueControl, unitControl, value);
            }
        }
        private static void putPosition(string value, MySpinEdit valueControl, MyComboBoxEdit unitControl)
        {
            CssComboBoxUnitHelper.SetValue(valueControl, unitControl, value);
        }
        /// <summary>
        /// Returns "auto" whenever that unit is selected and ignores whatever number the spin edit
        /// holds.
        /// </summary>
        private static string getSize(MySpinEdit valueControl, MyComboBoxEdit unitControl)
        {
            if (unitControl.Text == "auto") return unitControl.Text;
            return CssComboBoxUnitHelper.GetValue(valueControl, unitControl);
        }

        private static string getPosition(MySpinEdit valueControl, MyComboBoxEdit unitControl)
        {
            return CssComboBoxUnitHelper.GetValue(valueControl, unitControl);
        }

        /// <summary>
        /// Must be called before the form is shown, because Load reads _values and _fieldName.
        /// Without a cancel button, OK is hidden and the cancel button becomes a close button for
        /// both Enter and Esc. FormClosing then turns that Cancel into a store and OK.
        /// </summary>
        public void SetInformation(StringObjectDictionary values, string fieldName, IArticleStyleLike article, bool haveCancelButton)
        {
            _values = (StringObjectDictionary)values.Clone();
            _originalValues = values;

            _fieldName = fieldName;
            _article = article;
            _haveCancelButton = haveCancelButton;

            if (haveCancelButton == false)
            {
                CancelButton = CmdCancel;
                AcceptButton = CmdCancel;
                
                CmdOK.Visible = false;
                
                CmdCancel.Text = "Schließen";
                CmdCancel.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Builds a preview URL from the current working model and navigates the embedded browser
        /// to it, then refreshes the enable states.
        /// </summary>
        private void updatePreview()
        {
            var model = CssBackgroundImageSelectController.GetModel(_values, _fieldName);

            previewControl.Navigate(HtmlPreviewPreparer.MakeUrlToShowInWebbrowser(model));

            PerformUpdateUI();
        }

        /// <summary>
        /// Edit and delete are enabled only when the model has an image ID. Edit is disabled again
        /// when the asset cannot be found or is an SVG. A size spin edit is disabled while its unit
        /// is "auto".
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                var model = CssBackgroundImageSelectController.GetModel(_values, _fieldName);

                buttonEditImage.Enabled = buttonDeleteImage.Enabled = !string.IsNullOrEmpty(model.ImageObjectID);

                sizeXSpinEdit.Enabled = sizeXUnitComboBox.Text != "auto";
                sizeYSpinEdit.Enabled = sizeYUnitComboBox.Text != "auto";

                if (buttonEditImage.Enabled)
                {
                    var image = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(model.ImageObjectID);
                    buttonEditImage.Enabled = image != null && !image.IsSvgImage;
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            doStore();
        }

        /// <summary>
        /// Flushes the controls into _values first, so edits whose timer tick has not fired yet are
        /// still stored. It then copies the model into the caller's dictionary.
        /// </summary>
        private void doStore()
        {
            fillToModel();

            var model = CssBackgroundImageSelectController.GetModel(_values, _fieldName);
            CssBackgroundImageSelectController.PutModel(_originalValues, _fieldName, model);
        }

        /// <summary>
        /// Opens the external image editor for the current asset, which may be null when no ID is
        /// set. The label and preview are refreshed only when the editor reports a change.
        /// </summary>
        private void buttonEditImage_Click(object sender, EventArgs e)
        {
            var model = CssBackgroundImageSelectController.GetModel(_values, _fieldName);

            string imageObjectID = model.ImageObjectID;
            var image = string.IsNullOrEmpty(imageObjectID) ? null : MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(imageObjectID);
            if (AssetManagementImagesUIEditingController.EditImage(image))
            {
                handleImageChanged();
                updatePreview();
            }
        }

        /// <summary>
        /// The existing entry is deleted first, with the new image's ObjectID passed along. Then a
        /// model read back from _values gets the new image ID built as an image-asset object ID and
        /// is written back. Nothing happens if the import returns no image.
        /// </summary>
        private void buttonSelectImage_Click(object sender, EventArgs e)
        {
            var image = AssetManagementImagesUIHelper.QuickImportImageNew(true);
            if (image.IsNullOrEmpty() == false && image != null)
            {
                CssBackgroundImageSelectController.DeleteModel(_values, _fieldName, MainHost.Instance.Project, true, image.ObjectID);

                var model = CssBackgroundImageSelectController.GetModel(_values, _fieldName);
                model.ImageObjectID = WebHelper.BuildObjectIDString(image.ObjectID, ObjectType.ImageAsset);
                CssBackgroundImageSelectController.PutModel(_values, _fieldName, model);

                handleImageChanged();
                updatePreview();
            }
        }

        /// <summary>
        /// Deletes the background entry from the working copy, then updates the name label and
        /// preview to match.
        /// </summary>
        private void buttonDeleteImage_Click(object sender, EventArgs e)
        {
            CssBackgroundImageSelectController.DeleteModel(_values, _fieldName, MainHost.Instance.Project, true);

            handleImageChanged();
            updatePreview();
        }

        /// <summary>
        /// Shows the asset's name, or an empty label when there is no ID or the ID does not resolve
        /// to an asset.
        /// </summary>
        private void handleImageChanged()
        {
            var model = CssBackgroundImageSelectController.GetModel(_values, _fieldName);

            string imageObjectID = model.ImageObjectID;
            var image = string.IsNullOrEmpty(imageObjectID) ? null : MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(imageObjectID);

            imageNameControl.Text = image?.Name ?? string.Empty;
        }

        /// <summary>
        /// The X/Y size rows are shown only when the size mode is "size". Redrawing is paused so
        /// that both rows change in one repaint.
        /// </summary>
        private void showHideMovePanels()
        {
            var visible = sizeComboBox.Text.Trim().EqualsNoCase("size");

            using (new ControlRedrawPauser(this))
            {
                sizeXSpinEdit.SetParentTablePanelRowVisibility(visible, true);
                sizeYSpinEdit.SetParentTablePanelRowVisibility(visible, true);
            }
        }

        private void sizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_duringFill == false)
            {
                showHideMovePanels();
                startChangedTimer();
            }
        }

        /// <summary>
        /// Clicking a grid button forbids an all-unchecked grid again, so one button stays
        /// selected, and marks the grid as the source of the position.
        /// </summary>
        private void buttonPosition_Click(object sender, EventArgs e)
        {
            if (_duringFill == false)
            {
                _posButtons.ForEach(b => b.AllowAllUnchecked = false);
                _posButtonsChanged = true;
                
                startChangedTimer();
            }
        }

        /// <summary>
        /// A manual X or Y value or unit change makes the editors the source of the position. The
        /// grid is then re-synced in fillToModel.
        /// </summary>
        private void positionXValueSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (_duringFill == false)
            {
                _posButtonsChanged = false;
                startChangedTimer();
            }
        }

        private void positionXUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_duringFill == false)
            {
                _posButtonsChanged = false;
                startChangedTimer();
            }
        }

        private void positionYValueSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (_duringFill == false)
            {
                _posButtonsChanged = false;
                startChangedTimer();
            }
        }

        private void positionYUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_duringFill == false)
            {
                _posButtonsChanged = false;
                startChangedTimer();
            }
        }

        /// <summary>
        /// Size, repeat, attachment and color changes need no flag. fillToModel always rebuilds
        /// those parts, so they only restart the timer.
        /// </summary>
        private void sizeXSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (_duringFill == false)
            {
                startChangedTimer();
            }
        }

        private void sizeXUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_duringFill == false)
            {
                startChangedTimer();
            }
        }

        private void sizeYSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (_duringFill == false)
            {
                startChangedTimer();
            }
        }

        private void sizeYUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_duringFill == false)
            {
                startChangedTimer();
            }
        }

        private void repeatXCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (_duringFill == false)
            {
                startChangedTimer();
            }
        }

        private void repeatYCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (_duringFill == false)
            {
                startChangedTimer();
            }
        }

        private void fixCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (_duringFill == false)
            {
                startChangedTimer();
            }
        }

        private void backColorActiveEditor_ValueChanged(object sender, EventArgs e)
        {
            if (_duringFill == false)
            {
                startChangedTimer();
            }
        }

        /// <summary>
        /// Rebuilds the working model from the controls. Repeat, attachment, color and size are
        /// always rewritten, and Position only when _posButtonsChanged is set. For size mode "size"
        /// with X at 200 px and Y at auto, Size becomes the helper's X value, a space and "auto".
        /// </summary>
        private void fillToModel()
        {
            var model = CssBackgroundImageSelectController.GetModel(_values, _fieldName);

            model.Repeat = buildRepeat();
            model.Attachment = buildAttachment();

            model.Color = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToString(_backColorActiveEditor.ControlValue);

            model.Size = sizeComboBox.Text == "cover" || sizeComboBox.Text == "contain" ? sizeComboBox.Text : $"{getSize(sizeXSpinEdit, sizeXUnitComboBox)} {getSize(sizeYSpinEdit, sizeYUnitComboBox)}";

            // If writing the editors below raises their change handlers, those set the flag to
            // false and restart the timer. The reset to null at the end makes that follow-up tick
            // leave Position alone.
            if (_posButtonsChanged.HasValue)
            {
                if (_posButtonsChanged.Value)
                {
                    // Position buttons changed and now override edit controls.
                    var button = _posButtons.FirstOrDefault(b => b.Checked);
                    if (button != null)
                    {
                        // A Tag of "100|0" gives "100%" and "0%". These map to "right" and "top",
                        // the editors show 100 % and 0 %, and Position becomes "right top".
                        var pa = ((string) button.Tag).Split('|');
                        
                        var px = pa[0] + "%";
                        var py = pa[1] + "%";

                        string snapX;
                        isSnapXFromPercentage(px, out snapX);

                        string snapY;
                        isSnapYFromPercentage(py, out snapY);

                        putPosition(px, positionXValueSpinEdit, positionXUnitComboBox);
                        putPosition(py, positionYValueSpinEdit, positionYUnitComboBox);

                        model.Position = snapX + " " + snapY;
                    }
                }
                else
                {
                    // Edit controls changed and update position buttons.
                    var posX = getPosition(positionXValueSpinEdit, positionXUnitComboBox);
                    var posY = getPosition(positionYValueSpinEdit, positionYUnitComboBox);
                    
                    string snapX;
                    string snapY;

                    // Editors showing 50 % and 100 % give "center bottom" and check the "50|100"
                    // button. Any other pair, such as px values, unchecks the whole grid, allows
                    // that state, and stores the helper strings as they are.
                    if (isSnapXFromPercentage(posX, out snapX) && isSnapYFromPercentage(posY, out snapY))
                    {
                        var match = $"{(int) positionXValueSpinEdit.Value}|{(int) positionYValueSpinEdit.Value}";

                        _posButtons.ForEach(b =>
                        {
                            b.AllowAllUnchecked = false;
                        });
                        _posButtons.First(b => ((string) b.Tag) == match).Checked = true;
                        
                        model.Position = snapX + " " + snapY;
                    }
                    else
                    {
                        _posButtons.ForEach(b =>
                        {
                            b.AllowAllUnchecked = true;
                            b.Checked = false;
                        });
                        
                        model.Position = posX + " " + posY;
                    }
                }
            }
            _posButtonsChanged = null;

            CssBackgroundImageSelectController.PutModel(_values, _fieldName, model);
        }

        /// <summary>
        /// Exact string match, including case. Only "0%", "50%" and "100%" map to a keyword, so
        /// "50.0%" or "50px" return false with a null result.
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
        /// Inverse of isSnapXFromPercentage. It is used when reading a model so that keyword
        /// positions can be shown in the numeric editors.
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

        /// <summary>
        /// Vertical counterpart of isSnapXFromPercentage, using top/center/bottom.
        /// </summary>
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

        /// <summary>
        /// Vertical counterpart of isSnapXFromPredefined. "top", "center" and "bottom" map to 0%,
        /// 50% and 100%.
        /// </summary>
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
        /// Both boxes give "repeat", X only gives "repeat-x", Y only gives "repeat-y", and neither
        /// gives "no-repeat". The value is never empty.
        /// </summary>
        private string buildRepeat()
        {
            var sb = new StringBuilder();

            var h = repeatXCheckEdit.Checked;

            if (h)
            {
                if (repeatYCheckEdit.Checked)
                {
                    sb.Append("repeat");
                }
                else
                {
                    sb.Append("repeat-x");
                }
            }
            else
            {
                if (repeatYCheckEdit.Checked)
                {
                    sb.Append("repeat-y");
                }
            }

            if (sb.Length <= 0) sb.Append("no-repeat");

            return sb.ToString().Trim();
        }

        /// <summary>
        /// Gives "fixed" when checked and an empty string otherwise.
        /// </summary>
        private string buildAttachment()
        {
            var sb = new StringBuilder();

            if (fixCheckEdit.Checked)
            {
                sb.Append("fixed");
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Stopping and starting resets the interval, so a burst of edits yields a single tick one
        /// interval after the last edit.
        /// </summary>
        private void startChangedTimer()
        {
            changedTimer.Stop();
            changedTimer.Start();
        }

        /// <summary>
        /// Stops first so each burst of edits is applied once. It then writes the controls into the
        /// model and reloads the preview.
        /// </summary>
        private void changedTimer_Tick(object sender, EventArgs e)
        {
            changedTimer.Stop();
            fillToModel();
            updatePreview();
        }
        private void buttonExpandCollapse_Click(object sender, EventArgs e)
        {
            if (_isCollapsed)
            {
                expand();
            }
            else
            {
                collapse();
            }
        }

        /// <summary>
        /// Closing through the close button or Esc with no cancel button shown yields Cancel. In
        /// that mode edits are still stored and the result is reported as OK. With a cancel button
        /// shown, Cancel discards the working copy.
        /// </summary>
        private void CssBackgroundImageSelectEditForm2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_haveCancelButton && this.DialogResult == DialogResult.Cancel)
            {
                this.doStore();
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Disposing the components container also disposes changedTimer, which was created inside
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CssBackgroundImageSelectEditForm2));
            this.buttonExpandCollapse = new MyFormFooterCheckButton();
            this.myLabelControl9 = new MyLabelControl();
            this.placeholderBackColorActive = new MySpinEdit();
            this.labelColor = new MyLabelControl();
            this.previewControl = new SimpleWebView2Browser();
            this.positionYValueSpinEdit = new MySpinEdit();
            this.positionXValueSpinEdit = new MySpinEdit();
            this.positionYUnitComboBox = new MyComboBoxEdit();
            this.positionXUnitComboBox = new MyComboBoxEdit();
            this.sizeComboBox = new MyComboBoxEdit();
            this.myLabelControl1 = new MyLabelControl();
            this.myLabelControl2 = new MyLabelControl();
            this.repeatXCheckEdit = new MyCheckEdit();
            this.fixCheckEdit = new MyCheckEdit();
            this.repeatYCheckEdit = new MyCheckEdit();
            this.sizeYSpinEdit = new MySpinEdit();
            this.sizeXSpinEdit = new MySpinEdit();
            this.sizeYUnitComboBox = new MyComboBoxEdit();
            this.sizeXUnitComboBox = new MyComboBoxEdit();
            this.myLabelControl8 = new MyLabelControl();
            this.myLabelControl7 = new MyLabelControl();
            this.buttonBottomRight = new MyInDialogCheckButton();
            this.buttonRight = new MyInDialogCheckButton();
            this.buttonTopRight = new MyInDialogCheckButton();
            this.buttonBottom = new MyInDialogCheckButton();
            this.buttonCenterMiddle = new MyInDialogCheckButton();
            this.buttonTop = new MyInDialogCheckButton();
            this.buttonBottomLeft = new MyInDialogCheckButton();
            this.buttonLeft = new MyInDialogCheckButton();
            this.buttonTopLeft = new MyInDialogCheckButton();
            this.myLabelControl3 = new MyLabelControl();
            this.myLabelControl5 = new MyLabelControl();
            this.myLabelControl4 = new MyLabelControl();
            this.imageNameControl = new MyLabelControl();
            this.labelPosition = new MyLabelControl();
            this.buttonDeleteImage = new MyFormFooterSimpleButton();
            this.buttonSelectImage = new MyFormFooterSimpleButton();
            this.buttonEditImage = new MyFormFooterSimpleButton();
            this.formBottomPanel1 = new FormBottomPanel();
            this.tablePanel1 = new MyFooterTablePanel();
            this.CmdOK = new MySimpleButton();
            this.CmdCancel = new MySimpleButton();
            this.changedTimer = new System.Windows.Forms.Timer(this.components);
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            this.myFormMainContentTablePanel1 = new MyFormMainContentTablePanel();
            this.myNormalTablePanel6 = new MyNormalTablePanel();
            this.myNormalTablePanel5 = new MyNormalTablePanel();
            this.myNormalTablePanel2 = new MyNormalTablePanel();
            this.myNormalTablePanel4 = new MyNormalTablePanel();
            this.dummySizeLabel = new MyLabelControl();
            this.myNormalTablePanel3 = new MyNormalTablePanel();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionYValueSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionYValueSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionXValueSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionXValueSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionYUnitComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionXUnitComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatXCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fixCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatYCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYUnitComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXUnitComboBox.Properties)).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
            this.myFormMainContentTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel6)).BeginInit();
            this.myNormalTablePanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel5)).BeginInit();
            this.myNormalTablePanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).BeginInit();
            this.myNormalTablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel4)).BeginInit();
            this.myNormalTablePanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel3)).BeginInit();
            this.myNormalTablePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonExpandCollapse
            // 
            this.buttonExpandCollapse.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonExpandCollapse.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonExpandCollapse, 5);
            this.buttonExpandCollapse.Dock = DockStyle.Fill;
            this.buttonExpandCollapse.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonExpandCollapse.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonExpandCollapse.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonExpandCollapse.ImageOptions.SvgImage")));
            this.buttonExpandCollapse.InternalCaptionOffset = new Point(0, 0);
            this.buttonExpandCollapse.InternalImageOffset = new Point(0, 0);
            this.buttonExpandCollapse.Location = new Point(400, 331);
            this.buttonExpandCollapse.Margin = new System.Windows.Forms.Padding(0);
            this.buttonExpandCollapse.Name = "buttonExpandCollapse";
            this.myNormalTablePanel1.SetRow(this.buttonExpandCollapse, 2);
            this.buttonExpandCollapse.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonExpandCollapse.Size = new System.Drawing.Size(26, 26);
            this.buttonExpandCollapse.TabIndex = 8;
            this.buttonExpandCollapse.TabStop = false;
            this.buttonExpandCollapse.ToolTip = "Mehr";
            this.buttonExpandCollapse.Click += new EventHandler(this.buttonExpandCollapse_Click);
            // 
            // myLabelControl9
            // 
            this.myLabelControl9.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.myLabelControl9.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl9.Appearance.Options.UseFont = true;
            this.myLabelControl9.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl9, 0);
            this.myLabelControl9.Dock = DockStyle.Top;
            this.myLabelControl9.IsGrayed = false;
            this.myLabelControl9.Location = new Point(0, 40);
            this.myLabelControl9.Margin = new System.Windows.Forms.Padding(0, 3, 8, 0);
            this.myLabelControl9.Name = "myLabelControl9";
            this.myNormalTablePanel1.SetRow(this.myLabelControl9, 1);
            this.myLabelControl9.Size = new System.Drawing.Size(36, 17);
            this.myLabelControl9.TabIndex = 2;
            this.myLabelControl9.Text = "Bild:";
            // 
            // placeholderBackColorActive
            // 
            this.myNormalTablePanel1.SetColumn(this.placeholderBackColorActive, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.placeholderBackColorActive, 5);
            this.placeholderBackColorActive.EditValue = new decimal(new int[] { 200, 0, 0, 0 });
            this.placeholderBackColorActive.Location = new Point(44, 0);
            this.placeholderBackColorActive.Name = "placeholderBackColorActive";
            this.placeholderBackColorActive.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.placeholderBackColorActive.Properties.Appearance.Options.UseFont = true;
            this.placeholderBackColorActive.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.placeholderBackColorActive.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.placeholderBackColorActive.Properties.AutoHeight = false;
            this.placeholderBackColorActive.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.placeholderBackColorActive.Properties.IsFloatValue = false;
            this.placeholderBackColorActive.Properties.Mask.EditMask = "N00";
            this.placeholderBackColorActive.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.placeholderBackColorActive.Properties.MinValue = new decimal(new int[] { 6, 0, 0, 0 });
            this.myNormalTablePanel1.SetRow(this.placeholderBackColorActive, 0);
            this.placeholderBackColorActive.Size = new System.Drawing.Size(382, 30);
            this.placeholderBackColorActive.TabIndex = 1;
            this.placeholderBackColorActive.ToolTip = "Width";
            // 
            // labelColor
            // 
            this.labelColor.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.labelColor.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.labelColor.Appearance.Options.UseFont = true;
            this.labelColor.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelColor, 0);
            this.labelColor.IsGrayed = false;
            this.labelColor.Location = new Point(0, 6);
            this.labelColor.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.labelColor.Name = "labelColor";
            this.myNormalTablePanel1.SetRow(this.labelColor, 0);
            this.labelColor.Size = new System.Drawing.Size(36, 17);
            this.labelColor.TabIndex = 0;
            this.labelColor.Text = "Farbe:";
            // 
            // previewControl
            // 
            this.previewControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.SetColumn(this.previewControl, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.previewControl, 5);
            this.previewControl.Dock = DockStyle.Fill;
            this.previewControl.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.previewControl.IsFormMainWindow = false;
            this.previewControl.Location = new Point(44, 37);
            this.previewControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.previewControl.Name = "previewControl";
            this.previewControl.Padding = new System.Windows.Forms.Padding(1);
            this.myNormalTablePanel1.SetRow(this.previewControl, 1);
            this.previewControl.Size = new System.Drawing.Size(382, 287);
            this.previewControl.TabIndex = 3;
            // 
            // positionYValueSpinEdit
            // 
            this.myNormalTablePanel3.SetColumn(this.positionYValueSpinEdit, 1);
            this.positionYValueSpinEdit.Dock = DockStyle.Top;
            this.positionYValueSpinEdit.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.positionYValueSpinEdit.Location = new Point(33, 37);
            this.positionYValueSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 7);
            this.positionYValueSpinEdit.Name = "positionYValueSpinEdit";
            this.positionYValueSpinEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.positionYValueSpinEdit.Properties.Appearance.Options.UseFont = true;
            this.positionYValueSpinEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.positionYValueSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.positionYValueSpinEdit.Properties.AutoHeight = false;
            this.positionYValueSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.positionYValueSpinEdit.Properties.Mask.EditMask = "f2";
            this.positionYValueSpinEdit.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.positionYValueSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.myNormalTablePanel3.SetRow(this.positionYValueSpinEdit, 1);
            this.positionYValueSpinEdit.Size = new System.Drawing.Size(73, 30);
            this.positionYValueSpinEdit.TabIndex = 23;
            this.positionYValueSpinEdit.EditValueChanged += new EventHandler(this.positionYValueSpinEdit_EditValueChanged);
            // 
            // positionXValueSpinEdit
            // 
            this.myNormalTablePanel3.SetColumn(this.positionXValueSpinEdit, 1);
            this.positionXValueSpinEdit.Dock = DockStyle.Top;
            this.positionXValueSpinEdit.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.positionXValueSpinEdit.Location = new Point(33, 0);
            this.positionXValueSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 7);
            this.positionXValueSpinEdit.Name = "positionXValueSpinEdit";
            this.positionXValueSpinEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.positionXValueSpinEdit.Properties.Appearance.Options.UseFont = true;
            this.positionXValueSpinEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.positionXValueSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.positionXValueSpinEdit.Properties.AutoHeight = false;
            this.positionXValueSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.positionXValueSpinEdit.Properties.Mask.EditMask = "f2";
            this.positionXValueSpinEdit.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.positionXValueSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.myNormalTablePanel3.SetRow(this.positionXValueSpinEdit, 0);
            this.positionXValueSpinEdit.Size = new System.Drawing.Size(73, 30);
            this.positionXValueSpinEdit.TabIndex = 20;
            this.positionXValueSpinEdit.EditValueChanged += new EventHandler(this.positionXValueSpinEdit_EditValueChanged);
            // 
            // positionYUnitComboBox
            // 
            this.myNormalTablePanel3.SetColumn(this.positionYUnitComboBox, 2);
            this.positionYUnitComboBox.DisplayMember = null;
            this.positionYUnitComboBox.Dock = DockStyle.Top;
            this.positionYUnitComboBox.Location = new Point(109, 37);
            this.positionYUnitComboBox.Name = "positionYUnitComboBox";
            this.positionYUnitComboBox.Properties.AllowFocused = false;
            this.positionYUnitComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.positionYUnitComboBox.Properties.Appearance.Options.UseFont = true;
            this.positionYUnitComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.positionYUnitComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.positionYUnitComboBox.Properties.AutoHeight = false;
            this.positionYUnitComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.positionYUnitComboBox.Properties.DropDownRows = 20;
            this.positionYUnitComboBox.Properties.Items.AddRange(new object[] {
            "px",
            "%",
            "em"});
            this.positionYUnitComboBox.Properties.NullValuePrompt = null;
            this.positionYUnitComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.positionYUnitComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel3.SetRow(this.positionYUnitComboBox, 1);
            this.positionYUnitComboBox.Size = new System.Drawing.Size(60, 30);
            this.positionYUnitComboBox.TabIndex = 24;
            this.positionYUnitComboBox.SelectedIndexChanged += new EventHandler(this.positionYUnitComboBox_SelectedIndexChanged);
            // 
            // positionXUnitComboBox
            // 
            this.myNormalTablePanel3.SetColumn(this.positionXUnitComboBox, 2);
            this.positionXUnitComboBox.DisplayMember = null;
            this.positionXUnitComboBox.Dock = DockStyle.Top;
            this.positionXUnitComboBox.Location = new Point(109, 0);
            this.positionXUnitComboBox.Name = "positionXUnitComboBox";
            this.positionXUnitComboBox.Properties.AllowFocused = false;
            this.positionXUnitComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.positionXUnitComboBox.Properties.Appearance.Options.UseFont = true;
            this.positionXUnitComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.positionXUnitComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.positionXUnitComboBox.Properties.AutoHeight = false;
            this.positionXUnitComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.positionXUnitComboBox.Properties.DropDownRows = 20;
            this.positionXUnitComboBox.Properties.Items.AddRange(new object[] {
            "px",
            "%",
            "em"});
            this.positionXUnitComboBox.Properties.NullValuePrompt = null;
            this.positionXUnitComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.positionXUnitComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel3.SetRow(this.positionXUnitComboBox, 0);
            this.positionXUnitComboBox.Size = new System.Drawing.Size(60, 30);
            this.positionXUnitComboBox.TabIndex = 21;
            this.positionXUnitComboBox.SelectedIndexChanged += new EventHandler(this.positionXUnitComboBox_SelectedIndexChanged);
            // 
            // sizeComboBox
            // 
            this.myNormalTablePanel4.SetColumn(this.sizeComboBox, 1);
            this.myNormalTablePanel4.SetColumnSpan(this.sizeComboBox, 2);
            this.sizeComboBox.DisplayMember = null;
            this.sizeComboBox.Dock = DockStyle.Top;
            this.sizeComboBox.Location = new Point(57, 0);
            this.sizeComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            this.sizeComboBox.Name = "sizeComboBox";
            this.sizeComboBox.Properties.AllowFocused = false;
            this.sizeComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.sizeComboBox.Properties.Appearance.Options.UseFont = true;
            this.sizeComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.sizeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sizeComboBox.Properties.AutoHeight = false;
            this.sizeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sizeComboBox.Properties.DropDownRows = 20;
            this.sizeComboBox.Properties.Items.AddRange(new object[] {
            "cover",
            "contain",
            "size"});
            this.sizeComboBox.Properties.NullValuePrompt = null;
            this.sizeComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.sizeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel4.SetRow(this.sizeComboBox, 0);
            this.sizeComboBox.Size = new System.Drawing.Size(159, 30);
            this.sizeComboBox.TabIndex = 26;
            this.sizeComboBox.SelectedIndexChanged += new EventHandler(this.sizeComboBox_SelectedIndexChanged);
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.myLabelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel5.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new Point(0, 0);
            this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel5.SetRow(this.myLabelControl1, 0);
            this.myLabelControl1.Size = new System.Drawing.Size(77, 17);
            this.myLabelControl1.TabIndex = 0;
            this.myLabelControl1.Text = "Wiederholen:";
            // 
            // myLabelControl2
            // 
            this.myLabelControl2.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.myLabelControl2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl2.Appearance.Options.UseFont = true;
            this.myLabelControl2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel5.SetColumn(this.myLabelControl2, 0);
            this.myLabelControl2.IsGrayed = false;
            this.myLabelControl2.Location = new Point(0, 24);
            this.myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.myLabelControl2.Name = "myLabelControl2";
            this.myNormalTablePanel5.SetRow(this.myLabelControl2, 1);
            this.myLabelControl2.Size = new System.Drawing.Size(39, 17);
            this.myLabelControl2.TabIndex = 3;
            this.myLabelControl2.Text = "Attach:";
            // 
            // repeatXCheckEdit
            // 
            this.myNormalTablePanel5.SetColumn(this.repeatXCheckEdit, 1);
            this.repeatXCheckEdit.Location = new Point(85, 0);
            this.repeatXCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            this.repeatXCheckEdit.Name = "repeatXCheckEdit";
            this.repeatXCheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.repeatXCheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.repeatXCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.repeatXCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.repeatXCheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.repeatXCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.repeatXCheckEdit.Properties.AutoWidth = true;
            this.repeatXCheckEdit.Properties.Caption = "Horizontal";
            this.myNormalTablePanel5.SetRow(this.repeatXCheckEdit, 0);
            this.repeatXCheckEdit.Size = new System.Drawing.Size(84, 17);
            this.repeatXCheckEdit.TabIndex = 1;
            this.repeatXCheckEdit.CheckedChanged += new EventHandler(this.repeatXCheckEdit_CheckedChanged);
            // 
            // fixCheckEdit
            // 
            this.myNormalTablePanel5.SetColumn(this.fixCheckEdit, 1);
            this.fixCheckEdit.Location = new Point(85, 24);
            this.fixCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.fixCheckEdit.Name = "fixCheckEdit";
            this.fixCheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.fixCheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.fixCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.fixCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.fixCheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.fixCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.fixCheckEdit.Properties.AutoWidth = true;
            this.fixCheckEdit.Properties.Caption = "Fix";
            this.myNormalTablePanel5.SetRow(this.fixCheckEdit, 1);
            this.fixCheckEdit.Size = new System.Drawing.Size(39, 17);
            this.fixCheckEdit.TabIndex = 4;
            this.fixCheckEdit.CheckedChanged += new EventHandler(this.fixCheckEdit_CheckedChanged);
            // 
            // repeatYCheckEdit
            // 
            this.myNormalTablePanel5.SetColumn(this.repeatYCheckEdit, 2);
            this.repeatYCheckEdit.Location = new Point(177, 0);
            this.repeatYCheckEdit.Name = "repeatYCheckEdit";
            this.repeatYCheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.repeatYCheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.repeatYCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.repeatYCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.repeatYCheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.repeatYCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.repeatYCheckEdit.Properties.AutoWidth = true;
            this.repeatYCheckEdit.Properties.Caption = "Vertikal";
            this.myNormalTablePanel5.SetRow(this.repeatYCheckEdit, 0);
            this.repeatYCheckEdit.Size = new System.Drawing.Size(67, 17);
            this.repeatYCheckEdit.TabIndex = 2;
            this.repeatYCheckEdit.CheckedChanged += new EventHandler(this.repeatYCheckEdit_CheckedChanged);
            // 
            // sizeYSpinEdit
            // 
            this.myNormalTablePanel4.SetColumn(this.sizeYSpinEdit, 1);
            this.sizeYSpinEdit.Dock = DockStyle.Top;
            this.sizeYSpinEdit.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.sizeYSpinEdit.Location = new Point(57, 74);
            this.sizeYSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.sizeYSpinEdit.Name = "sizeYSpinEdit";
            this.sizeYSpinEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.sizeYSpinEdit.Properties.Appearance.Options.UseFont = true;
            this.sizeYSpinEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.sizeYSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sizeYSpinEdit.Properties.AutoHeight = false;
            this.sizeYSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sizeYSpinEdit.Properties.Mask.EditMask = "f2";
            this.sizeYSpinEdit.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.sizeYSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.myNormalTablePanel4.SetRow(this.sizeYSpinEdit, 2);
            this.sizeYSpinEdit.Size = new System.Drawing.Size(76, 30);
            this.sizeYSpinEdit.TabIndex = 3;
            this.sizeYSpinEdit.EditValueChanged += new EventHandler(this.sizeYSpinEdit_EditValueChanged);
            // 
            // sizeXSpinEdit
            // 
            this.myNormalTablePanel4.SetColumn(this.sizeXSpinEdit, 1);
            this.sizeXSpinEdit.Dock = DockStyle.Top;
            this.sizeXSpinEdit.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.sizeXSpinEdit.Location = new Point(57, 37);
            this.sizeXSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 7);
            this.sizeXSpinEdit.Name = "sizeXSpinEdit";
            this.sizeXSpinEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.sizeXSpinEdit.Properties.Appearance.Options.UseFont = true;
            this.sizeXSpinEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.sizeXSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sizeXSpinEdit.Properties.AutoHeight = false;
            this.sizeXSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sizeXSpinEdit.Properties.Mask.EditMask = "f2";
            this.sizeXSpinEdit.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.sizeXSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.myNormalTablePanel4.SetRow(this.sizeXSpinEdit, 1);
            this.sizeXSpinEdit.Size = new System.Drawing.Size(76, 30);
            this.sizeXSpinEdit.TabIndex = 0;
            this.sizeXSpinEdit.EditValueChanged += new EventHandler(this.sizeXSpinEdit_EditValueChanged);
            // 
            // sizeYUnitComboBox
            // 
            this.myNormalTablePanel4.SetColumn(this.sizeYUnitComboBox, 2);
            this.sizeYUnitComboBox.DisplayMember = null;
            this.sizeYUnitComboBox.Dock = DockStyle.Top;
            this.sizeYUnitComboBox.Location = new Point(136, 74);
            this.sizeYUnitComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.sizeYUnitComboBox.Name = "sizeYUnitComboBox";
            this.sizeYUnitComboBox.Properties.AllowFocused = false;
            this.sizeYUnitComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.sizeYUnitComboBox.Properties.Appearance.Options.UseFont = true;
            this.sizeYUnitComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.sizeYUnitComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sizeYUnitComboBox.Properties.AutoHeight = false;
            this.sizeYUnitComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sizeYUnitComboBox.Properties.DropDownRows = 20;
            this.sizeYUnitComboBox.Properties.Items.AddRange(new object[] {
            "px",
            "%",
            "em",
            "auto"});
            this.sizeYUnitComboBox.Properties.NullValuePrompt = null;
            this.sizeYUnitComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.sizeYUnitComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel4.SetRow(this.sizeYUnitComboBox, 2);
            this.sizeYUnitComboBox.Size = new System.Drawing.Size(80, 30);
            this.sizeYUnitComboBox.TabIndex = 4;
            this.sizeYUnitComboBox.SelectedIndexChanged += new EventHandler(this.sizeYUnitComboBox_SelectedIndexChanged);
            // 
            // sizeXUnitComboBox
            // 
            this.myNormalTablePanel4.SetColumn(this.sizeXUnitComboBox, 2);
            this.sizeXUnitComboBox.DisplayMember = null;
            this.sizeXUnitComboBox.Dock = DockStyle.Top;
            this.sizeXUnitComboBox.Location = new Point(136, 37);
            this.sizeXUnitComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            this.sizeXUnitComboBox.Name = "sizeXUnitComboBox";
            this.sizeXUnitComboBox.Properties.AllowFocused = false;
            this.sizeXUnitComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.sizeXUnitComboBox.Properties.Appearance.Options.UseFont = true;
            this.sizeXUnitComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.sizeXUnitComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sizeXUnitComboBox.Properties.AutoHeight = false;
            this.sizeXUnitComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sizeXUnitComboBox.Properties.DropDownRows = 20;
            this.sizeXUnitComboBox.Properties.Items.AddRange(new object[] {
            "px",
            "%",
            "em",
            "auto"});
            this.sizeXUnitComboBox.Properties.NullValuePrompt = null;
            this.sizeXUnitComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.sizeXUnitComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel4.SetRow(this.sizeXUnitComboBox, 1);
            this.sizeXUnitComboBox.Size = new System.Drawing.Size(80, 30);
            this.sizeXUnitComboBox.TabIndex = 1;
            this.sizeXUnitComboBox.SelectedIndexChanged += new EventHandler(this.sizeXUnitComboBox_SelectedIndexChanged);
            // 
            // myLabelControl8
            // 
            this.myLabelControl8.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.myLabelControl8.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl8.Appearance.Options.UseFont = true;
            this.myLabelControl8.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel4.SetColumn(this.myLabelControl8, 3);
            this.myLabelControl8.Dock = DockStyle.Left;
            this.myLabelControl8.IsGrayed = false;
            this.myLabelControl8.Location = new Point(224, 74);
            this.myLabelControl8.Margin = new System.Windows.Forms.Padding(0);
            this.myLabelControl8.Name = "myLabelControl8";
            this.myNormalTablePanel4.SetRow(this.myLabelControl8, 2);
            this.myLabelControl8.Size = new System.Drawing.Size(7, 30);
            this.myLabelControl8.TabIndex = 5;
            this.myLabelControl8.Text = "Y";
            // 
            // myLabelControl7
            // 
            this.myLabelControl7.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.myLabelControl7.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl7.Appearance.Options.UseFont = true;
            this.myLabelControl7.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel4.SetColumn(this.myLabelControl7, 3);
            this.myLabelControl7.Dock = DockStyle.Left;
            this.myLabelControl7.IsGrayed = false;
            this.myLabelControl7.Location = new Point(224, 37);
            this.myLabelControl7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.myLabelControl7.Name = "myLabelControl7";
            this.myNormalTablePanel4.SetRow(this.myLabelControl7, 1);
            this.myLabelControl7.Size = new System.Drawing.Size(8, 30);
            this.myLabelControl7.TabIndex = 2;
            this.myLabelControl7.Text = "X";
            // 
            // buttonBottomRight
            // 
            this.buttonBottomRight.AllowFocus = false;
            this.buttonBottomRight.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.buttonBottomRight.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonBottomRight, 3);
            this.buttonBottomRight.Dock = DockStyle.Fill;
            this.buttonBottomRight.GroupIndex = 1;
            this.buttonBottomRight.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonBottomRight.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonBottomRight.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonBottomRight.ImageOptions.SvgImage")));
            this.buttonBottomRight.Location = new Point(119, 62);
            this.buttonBottomRight.Margin = new System.Windows.Forms.Padding(0);
            this.buttonBottomRight.Name = "buttonBottomRight";
            this.myNormalTablePanel2.SetRow(this.buttonBottomRight, 2);
            this.buttonBottomRight.Size = new System.Drawing.Size(26, 26);
            this.buttonBottomRight.TabIndex = 18;
            this.buttonBottomRight.TabStop = false;
            this.buttonBottomRight.Tag = "100|100";
            this.buttonBottomRight.WantDrawFocusRectangle = false;
            this.buttonBottomRight.Click += new EventHandler(this.buttonPosition_Click);
            // 
            // buttonRight
            // 
            this.buttonRight.AllowFocus = false;
            this.buttonRight.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.buttonRight.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonRight, 3);
            this.buttonRight.Dock = DockStyle.Fill;
            this.buttonRight.GroupIndex = 1;
            this.buttonRight.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonRight.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonRight.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonRight.ImageOptions.SvgImage")));
            this.buttonRight.Location = new Point(119, 31);
            this.buttonRight.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.buttonRight.Name = "buttonRight";
            this.myNormalTablePanel2.SetRow(this.buttonRight, 1);
            this.buttonRight.Size = new System.Drawing.Size(26, 26);
            this.buttonRight.TabIndex = 15;
            this.buttonRight.TabStop = false;
            this.buttonRight.Tag = "100|50";
            this.buttonRight.WantDrawFocusRectangle = false;
            this.buttonRight.Click += new EventHandler(this.buttonPosition_Click);
            // 
            // buttonTopRight
            // 
            this.buttonTopRight.AllowFocus = false;
            this.buttonTopRight.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.buttonTopRight.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonTopRight, 3);
            this.buttonTopRight.Dock = DockStyle.Fill;
            this.buttonTopRight.GroupIndex = 1;
            this.buttonTopRight.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonTopRight.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonTopRight.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonTopRight.ImageOptions.SvgImage")));
            this.buttonTopRight.Location = new Point(119, 0);
            this.buttonTopRight.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.buttonTopRight.Name = "buttonTopRight";
            this.myNormalTablePanel2.SetRow(this.buttonTopRight, 0);
            this.buttonTopRight.Size = new System.Drawing.Size(26, 26);
            this.buttonTopRight.TabIndex = 12;
            this.buttonTopRight.TabStop = false;
            this.buttonTopRight.Tag = "100|0";
            this.buttonTopRight.WantDrawFocusRectangle = false;
            this.buttonTopRight.Click += new EventHandler(this.buttonPosition_Click);
            // 
            // buttonBottom
            // 
            this.buttonBottom.AllowFocus = false;
            this.buttonBottom.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.buttonBottom.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonBottom, 2);
            this.buttonBottom.Dock = DockStyle.Fill;
            this.buttonBottom.GroupIndex = 1;
            this.buttonBottom.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonBottom.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonBottom.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonBottom.ImageOptions.SvgImage")));
            this.buttonBottom.Location = new Point(88, 62);
            this.buttonBottom.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonBottom.Name = "buttonBottom";
            this.myNormalTablePanel2.SetRow(this.buttonBottom, 2);
            this.buttonBottom.Size = new System.Drawing.Size(26, 26);
            this.buttonBottom.TabIndex = 17;
            this.buttonBottom.TabStop = false;
            this.buttonBottom.Tag = "50|100";
            this.buttonBottom.WantDrawFocusRectangle = false;
            this.buttonBottom.Click += new EventHandler(this.buttonPosition_Click);
            // 
            // buttonCenterMiddle
            // 
            this.buttonCenterMiddle.AllowFocus = false;
            this.buttonCenterMiddle.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.buttonCenterMiddle.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonCenterMiddle, 2);
            this.buttonCenterMiddle.Dock = DockStyle.Fill;
            this.buttonCenterMiddle.GroupIndex = 1;
            this.buttonCenterMiddle.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCenterMiddle.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonCenterMiddle.Location = new Point(88, 31);
            this.buttonCenterMiddle.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
            this.buttonCenterMiddle.Name = "buttonCenterMiddle";
            this.myNormalTablePanel2.SetRow(this.buttonCenterMiddle, 1);
            this.buttonCenterMiddle.Size = new System.Drawing.Size(26, 26);
            this.buttonCenterMiddle.TabIndex = 14;
            this.buttonCenterMiddle.TabStop = false;
            this.buttonCenterMiddle.Tag = "50|50";
            this.buttonCenterMiddle.Text = "·";
            this.buttonCenterMiddle.WantDrawFocusRectangle = false;
            this.buttonCenterMiddle.Click += new EventHandler(this.buttonPosition_Click);
            // 
            // buttonTop
            // 
            this.buttonTop.AllowFocus = false;
            this.buttonTop.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.buttonTop.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonTop, 2);
            this.buttonTop.Dock = DockStyle.Fill;
            this.buttonTop.GroupIndex = 1;
            this.buttonTop.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonTop.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonTop.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonTop.ImageOptions.SvgImage")));
            this.buttonTop.Location = new Point(88, 0);
            this.buttonTop.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
            this.buttonTop.Name = "buttonTop";
            this.myNormalTablePanel2.SetRow(this.buttonTop, 0);
            this.buttonTop.Size = new System.Drawing.Size(26, 26);
            this.buttonTop.TabIndex = 11;
            this.buttonTop.TabStop = false;
            this.buttonTop.Tag = "50|0";
            this.buttonTop.WantDrawFocusRectangle = false;
            this.buttonTop.Click += new EventHandler(this.buttonPosition_Click);
            // 
            // buttonBottomLeft
            // 
            this.buttonBottomLeft.AllowFocus = false;
            this.buttonBottomLeft.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.buttonBottomLeft.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonBottomLeft, 1);
            this.buttonBottomLeft.Dock = DockStyle.Fill;
            this.buttonBottomLeft.GroupIndex = 1;
            this.buttonBottomLeft.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonBottomLeft.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonBottomLeft.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonBottomLeft.ImageOptions.SvgImage")));
            this.buttonBottomLeft.Location = new Point(57, 62);
            this.buttonBottomLeft.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonBottomLeft.Name = "buttonBottomLeft";
            this.myNormalTablePanel2.SetRow(this.buttonBottomLeft, 2);
            this.buttonBottomLeft.Size = new System.Drawing.Size(26, 26);
            this.buttonBottomLeft.TabIndex = 16;
            this.buttonBottomLeft.TabStop = false;
            this.buttonBottomLeft.Tag = "0|100";
            this.buttonBottomLeft.WantDrawFocusRectangle = false;
            this.buttonBottomLeft.Click += new EventHandler(this.buttonPosition_Click);
            // 
            // buttonLeft
            // 
            this.buttonLeft.AllowFocus = false;
            this.buttonLeft.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.buttonLeft.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonLeft, 1);
            this.buttonLeft.Dock = DockStyle.Fill;
            this.buttonLeft.GroupIndex = 1;
            this.buttonLeft.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonLeft.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonLeft.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonLeft.ImageOptions.SvgImage")));
            this.buttonLeft.Location = new Point(57, 31);
            this.buttonLeft.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
            this.buttonLeft.Name = "buttonLeft";
            this.myNormalTablePanel2.SetRow(this.buttonLeft, 1);
            this.buttonLeft.Size = new System.Drawing.Size(26, 26);
            this.buttonLeft.TabIndex = 13;
            this.buttonLeft.TabStop = false;
            this.buttonLeft.Tag = "0|50";
            this.buttonLeft.WantDrawFocusRectangle = false;
            this.buttonLeft.Click += new EventHandler(this.buttonPosition_Click);
            // 
            // buttonTopLeft
            // 
            this.buttonTopLeft.AllowFocus = false;
            this.buttonTopLeft.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.buttonTopLeft.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonTopLeft, 1);
            this.buttonTopLeft.Dock = DockStyle.Fill;
            this.buttonTopLeft.GroupIndex = 1;
            this.buttonTopLeft.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonTopLeft.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonTopLeft.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonTopLeft.ImageOptions.SvgImage")));
            this.buttonTopLeft.Location = new Point(57, 0);
            this.buttonTopLeft.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
            this.buttonTopLeft.Name = "buttonTopLeft";
            this.myNormalTablePanel2.SetRow(this.buttonTopLeft, 0);
            this.buttonTopLeft.Size = new System.Drawing.Size(26, 26);
            this.buttonTopLeft.TabIndex = 10;
            this.buttonTopLeft.TabStop = false;
            this.buttonTopLeft.Tag = "0|0";
            this.buttonTopLeft.WantDrawFocusRectangle = false;
            this.buttonTopLeft.Click += new EventHandler(this.buttonPosition_Click);
            // 
            // myLabelControl3
            // 
            this.myLabelControl3.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.myLabelControl3.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl3.Appearance.Options.UseFont = true;
            this.myLabelControl3.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel4.SetColumn(this.myLabelControl3, 0);
            this.myLabelControl3.IsGrayed = false;
            this.myLabelControl3.Location = new Point(0, 6);
            this.myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.myLabelControl3.Name = "myLabelControl3";
            this.myNormalTablePanel4.SetRow(this.myLabelControl3, 0);
            this.myLabelControl3.Size = new System.Drawing.Size(39, 17);
            this.myLabelControl3.TabIndex = 25;
            this.myLabelControl3.Text = "Größe:";
            // 
            // myLabelControl5
            // 
            this.myLabelControl5.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.myLabelControl5.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl5.Appearance.Options.UseFont = true;
            this.myLabelControl5.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel3.SetColumn(this.myLabelControl5, 0);
            this.myLabelControl5.IsGrayed = false;
            this.myLabelControl5.Location = new Point(14, 43);
            this.myLabelControl5.Margin = new System.Windows.Forms.Padding(14, 0, 8, 0);
            this.myLabelControl5.Name = "myLabelControl5";
            this.myNormalTablePanel3.SetRow(this.myLabelControl5, 1);
            this.myLabelControl5.Size = new System.Drawing.Size(10, 17);
            this.myLabelControl5.TabIndex = 22;
            this.myLabelControl5.Text = "Y:";
            // 
            // myLabelControl4
            // 
            this.myLabelControl4.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.myLabelControl4.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl4.Appearance.Options.UseFont = true;
            this.myLabelControl4.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel3.SetColumn(this.myLabelControl4, 0);
            this.myLabelControl4.IsGrayed = false;
            this.myLabelControl4.Location = new Point(14, 6);
            this.myLabelControl4.Margin = new System.Windows.Forms.Padding(14, 0, 8, 0);
            this.myLabelControl4.Name = "myLabelControl4";
            this.myNormalTablePanel3.SetRow(this.myLabelControl4, 0);
            this.myLabelControl4.Size = new System.Drawing.Size(11, 17);
            this.myLabelControl4.TabIndex = 19;
            this.myLabelControl4.Text = "X:";
            // 
            // imageNameControl
            // 
            this.imageNameControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.imageNameControl.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.imageNameControl.Appearance.Options.UseFont = true;
            this.imageNameControl.Appearance.Options.UseForeColor = true;
            this.imageNameControl.Appearance.Options.UseTextOptions = true;
            this.imageNameControl.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.imageNameControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.myNormalTablePanel1.SetColumn(this.imageNameControl, 4);
            this.imageNameControl.Dock = DockStyle.Left;
            this.imageNameControl.IsGrayed = true;
            this.imageNameControl.Location = new Point(137, 331);
            this.imageNameControl.Margin = new System.Windows.Forms.Padding(0);
            this.imageNameControl.Name = "imageNameControl";
            this.myNormalTablePanel1.SetRow(this.imageNameControl, 2);
            this.imageNameControl.Size = new System.Drawing.Size(263, 26);
            this.imageNameControl.TabIndex = 7;
            this.imageNameControl.Text = "<NAME>";
            // 
            // labelPosition
            // 
            this.labelPosition.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.labelPosition.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.labelPosition.Appearance.Options.UseFont = true;
            this.labelPosition.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel2.SetColumn(this.labelPosition, 0);
            this.labelPosition.IsGrayed = false;
            this.labelPosition.Location = new Point(0, 7);
            this.labelPosition.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.labelPosition.Name = "labelPosition";
            this.myNormalTablePanel2.SetRow(this.labelPosition, 0);
            this.labelPosition.Size = new System.Drawing.Size(49, 17);
            this.labelPosition.TabIndex = 9;
            this.labelPosition.Text = "Position:";
            // 
            // buttonDeleteImage
            // 
            this.buttonDeleteImage.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonDeleteImage.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonDeleteImage, 3);
            this.buttonDeleteImage.Dock = DockStyle.Fill;
            this.buttonDeleteImage.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonDeleteImage.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonDeleteImage.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonDeleteImage.ImageOptions.SvgImage")));
            this.buttonDeleteImage.InternalCaptionOffset = new Point(0, 0);
            this.buttonDeleteImage.InternalImageOffset = new Point(0, 0);
            this.buttonDeleteImage.Location = new Point(106, 331);
            this.buttonDeleteImage.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonDeleteImage.Name = "buttonDeleteImage";
            this.myNormalTablePanel1.SetRow(this.buttonDeleteImage, 2);
            this.buttonDeleteImage.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonDeleteImage.Size = new System.Drawing.Size(26, 26);
            this.buttonDeleteImage.TabIndex = 6;
            this.buttonDeleteImage.TabStop = false;
            this.buttonDeleteImage.ToolTip = "Kein Bild";
            this.buttonDeleteImage.Click += new EventHandler(this.buttonDeleteImage_Click);
            // 
            // buttonSelectImage
            // 
            this.buttonSelectImage.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonSelectImage.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonSelectImage, 2);
            this.buttonSelectImage.Dock = DockStyle.Fill;
            this.buttonSelectImage.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonSelectImage.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonSelectImage.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonSelectImage.ImageOptions.SvgImage")));
            this.buttonSelectImage.InternalCaptionOffset = new Point(0, 0);
            this.buttonSelectImage.InternalImageOffset = new Point(0, 0);
            this.buttonSelectImage.Location = new Point(75, 331);
            this.buttonSelectImage.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonSelectImage.Name = "buttonSelectImage";
            this.myNormalTablePanel1.SetRow(this.buttonSelectImage, 2);
            this.buttonSelectImage.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonSelectImage.Size = new System.Drawing.Size(26, 26);
            this.buttonSelectImage.TabIndex = 5;
            this.buttonSelectImage.TabStop = false;
            this.buttonSelectImage.ToolTip = "Bild auswählen";
            this.buttonSelectImage.Click += new EventHandler(this.buttonSelectImage_Click);
            // 
            // buttonEditImage
            // 
            this.buttonEditImage.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonEditImage.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonEditImage, 1);
            this.buttonEditImage.Dock = DockStyle.Fill;
            this.buttonEditImage.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonEditImage.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonEditImage.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonEditImage.ImageOptions.SvgImage")));
            this.buttonEditImage.InternalCaptionOffset = new Point(0, 0);
            this.buttonEditImage.InternalImageOffset = new Point(0, 0);
            this.buttonEditImage.Location = new Point(44, 331);
            this.buttonEditImage.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonEditImage.Name = "buttonEditImage";
            this.myNormalTablePanel1.SetRow(this.buttonEditImage, 2);
            this.buttonEditImage.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonEditImage.Size = new System.Drawing.Size(26, 26);
            this.buttonEditImage.TabIndex = 4;
            this.buttonEditImage.TabStop = false;
            this.buttonEditImage.ToolTip = "Bearbeiten";
            this.buttonEditImage.Click += new EventHandler(this.buttonEditImage_Click);
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = DockStyle.Bottom;
            this.formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formBottomPanel1.Location = new Point(0, 390);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(792, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.CmdOK);
            this.tablePanel1.Controls.Add(this.CmdCancel);
            this.tablePanel1.Dock = DockStyle.Fill;
            this.tablePanel1.Location = new Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(762, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // CmdOK
            // 
            this.CmdOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.CmdOK.Appearance.Options.UseFont = true;
            this.CmdOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdOK, 1);
            this.CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CmdOK.Dock = DockStyle.Fill;
            this.CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdOK.InternalCaptionOffset = new Point(0, 0);
            this.CmdOK.InternalImageOffset = new Point(0, 0);
            this.CmdOK.Location = new Point(571, 0);
            this.CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.CmdOK.Name = "CmdOK";
            this.tablePanel1.SetRow(this.CmdOK, 0);
            this.CmdOK.Size = new System.Drawing.Size(93, 26);
            this.CmdOK.TabIndex = 0;
            this.CmdOK.Text = "OK";
            this.CmdOK.WantDrawFocusRectangle = true;
            this.CmdOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // CmdCancel
            // 
            this.CmdCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.CmdCancel.Appearance.Options.UseFont = true;
            this.CmdCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdCancel, 2);
            this.CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CmdCancel.Dock = DockStyle.Fill;
            this.CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdCancel.InternalCaptionOffset = new Point(0, 0);
            this.CmdCancel.InternalImageOffset = new Point(0, 0);
            this.CmdCancel.Location = new Point(669, 0);
            this.CmdCancel.Margin = new System.Windows.Forms.Padding(0);
            this.CmdCancel.Name = "CmdCancel";
            this.tablePanel1.SetRow(this.CmdCancel, 0);
            this.CmdCancel.Size = new System.Drawing.Size(93, 26);
            this.CmdCancel.TabIndex = 1;
            this.CmdCancel.Text = "ABBRECHEN";
            this.CmdCancel.WantDrawFocusRectangle = true;
            // 
            // changedTimer
            // 
            this.changedTimer.Interval = 200;
            this.changedTimer.Tick += new EventHandler(this.changedTimer_Tick);
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = DockStyle.Top;
            this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(792, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            this.myFormMainContentTablePanel1.AutoSize = true;
            this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F)});
            this.myFormMainContentTablePanel1.Controls.Add(this.myNormalTablePanel6);
            this.myFormMainContentTablePanel1.Controls.Add(this.myNormalTablePanel1);
            this.myFormMainContentTablePanel1.Dock = DockStyle.Fill;
            this.myFormMainContentTablePanel1.Location = new Point(0, 1);
            this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(792, 389);
            this.myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // myNormalTablePanel6
            // 
            this.myNormalTablePanel6.AutoSize = false;
            this.myFormMainContentTablePanel1.SetColumn(this.myNormalTablePanel6, 2);
            this.myNormalTablePanel6.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel6.Controls.Add(this.myNormalTablePanel5);
            this.myNormalTablePanel6.Controls.Add(this.myNormalTablePanel2);
            this.myNormalTablePanel6.Controls.Add(this.myNormalTablePanel4);
            this.myNormalTablePanel6.Controls.Add(this.myNormalTablePanel3);
            this.myNormalTablePanel6.Dock = DockStyle.Fill;
            this.myNormalTablePanel6.Location = new Point(462, 16);
            this.myNormalTablePanel6.Name = "myNormalTablePanel6";
            this.myFormMainContentTablePanel1.SetRow(this.myNormalTablePanel6, 0);
            this.myNormalTablePanel6.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel6.Size = new System.Drawing.Size(314, 357);
            this.myNormalTablePanel6.TabIndex = 12;
            // 
            // myNormalTablePanel5
            // 
            this.myNormalTablePanel5.AutoSize = false;
            this.myNormalTablePanel6.SetColumn(this.myNormalTablePanel5, 0);
            this.myNormalTablePanel5.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel6.SetColumnSpan(this.myNormalTablePanel5, 2);
            this.myNormalTablePanel5.Controls.Add(this.fixCheckEdit);
            this.myNormalTablePanel5.Controls.Add(this.repeatXCheckEdit);
            this.myNormalTablePanel5.Controls.Add(this.repeatYCheckEdit);
            this.myNormalTablePanel5.Controls.Add(this.myLabelControl2);
            this.myNormalTablePanel5.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel5.Location = new Point(0, 232);
            this.myNormalTablePanel5.Name = "myNormalTablePanel5";
            this.myNormalTablePanel6.SetRow(this.myNormalTablePanel5, 4);
            this.myNormalTablePanel5.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel5.Size = new System.Drawing.Size(244, 41);
            this.myNormalTablePanel5.TabIndex = 31;
            // 
            // myNormalTablePanel2
            // 
            this.myNormalTablePanel2.AutoSize = false;
            this.myNormalTablePanel6.SetColumn(this.myNormalTablePanel2, 0);
            this.myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel2.Controls.Add(this.labelPosition);
            this.myNormalTablePanel2.Controls.Add(this.buttonTopLeft);
            this.myNormalTablePanel2.Controls.Add(this.buttonTop);
            this.myNormalTablePanel2.Controls.Add(this.buttonTopRight);
            this.myNormalTablePanel2.Controls.Add(this.buttonLeft);
            this.myNormalTablePanel2.Controls.Add(this.buttonCenterMiddle);
            this.myNormalTablePanel2.Controls.Add(this.buttonRight);
            this.myNormalTablePanel2.Controls.Add(this.buttonBottomLeft);
            this.myNormalTablePanel2.Controls.Add(this.buttonBottom);
            this.myNormalTablePanel2.Controls.Add(this.buttonBottomRight);
            this.myNormalTablePanel2.Location = new Point(0, 0);
            this.myNormalTablePanel2.Name = "myNormalTablePanel2";
            this.myNormalTablePanel6.SetRow(this.myNormalTablePanel2, 0);
            this.myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel2.Size = new System.Drawing.Size(145, 88);
            this.myNormalTablePanel2.TabIndex = 12;
            // 
            // myNormalTablePanel4
            // 
            this.myNormalTablePanel4.AutoSize = false;
            this.myNormalTablePanel6.SetColumn(this.myNormalTablePanel4, 0);
            this.myNormalTablePanel4.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel6.SetColumnSpan(this.myNormalTablePanel4, 2);
            this.myNormalTablePanel4.Controls.Add(this.dummySizeLabel);
            this.myNormalTablePanel4.Controls.Add(this.myLabelControl3);
            this.myNormalTablePanel4.Controls.Add(this.sizeComboBox);
            this.myNormalTablePanel4.Controls.Add(this.myLabelControl8);
            this.myNormalTablePanel4.Controls.Add(this.sizeYUnitComboBox);
            this.myNormalTablePanel4.Controls.Add(this.sizeYSpinEdit);
            this.myNormalTablePanel4.Controls.Add(this.sizeXSpinEdit);
            this.myNormalTablePanel4.Controls.Add(this.sizeXUnitComboBox);
            this.myNormalTablePanel4.Controls.Add(this.myLabelControl7);
            this.myNormalTablePanel4.Dock = DockStyle.Fill;
            this.myNormalTablePanel4.Location = new Point(0, 108);
            this.myNormalTablePanel4.Name = "myNormalTablePanel4";
            this.myNormalTablePanel6.SetRow(this.myNormalTablePanel4, 2);
            this.myNormalTablePanel4.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel4.Size = new System.Drawing.Size(314, 104);
            this.myNormalTablePanel4.TabIndex = 30;
            // 
            // dummySizeLabel
            // 
            this.dummySizeLabel.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.dummySizeLabel.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.dummySizeLabel.Appearance.Options.UseFont = true;
            this.dummySizeLabel.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel4.SetColumn(this.dummySizeLabel, 0);
            this.dummySizeLabel.IsGrayed = false;
            this.dummySizeLabel.Location = new Point(0, 43);
            this.dummySizeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.dummySizeLabel.Name = "dummySizeLabel";
            this.myNormalTablePanel4.SetRow(this.dummySizeLabel, 1);
            this.dummySizeLabel.Size = new System.Drawing.Size(49, 17);
            this.dummySizeLabel.TabIndex = 9;
            this.dummySizeLabel.Tag = "Nur für die Größe der Spalte da";
            this.dummySizeLabel.Text = "Position:";
            this.dummySizeLabel.Visible = false;
            // 
            // myNormalTablePanel3
            // 
            this.myNormalTablePanel3.AutoSize = false;
            this.myNormalTablePanel6.SetColumn(this.myNormalTablePanel3, 1);
            this.myNormalTablePanel3.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel3.Controls.Add(this.myLabelControl4);
            this.myNormalTablePanel3.Controls.Add(this.myLabelControl5);
            this.myNormalTablePanel3.Controls.Add(this.positionXValueSpinEdit);
            this.myNormalTablePanel3.Controls.Add(this.positionYValueSpinEdit);
            this.myNormalTablePanel3.Controls.Add(this.positionXUnitComboBox);
            this.myNormalTablePanel3.Controls.Add(this.positionYUnitComboBox);
            this.myNormalTablePanel3.Dock = DockStyle.Fill;
            this.myNormalTablePanel3.Location = new Point(145, 0);
            this.myNormalTablePanel3.Name = "myNormalTablePanel3";
            this.myNormalTablePanel6.SetRow(this.myNormalTablePanel3, 0);
            this.myNormalTablePanel3.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel3.Size = new System.Drawing.Size(169, 88);
            this.myNormalTablePanel3.TabIndex = 29;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myFormMainContentTablePanel1.SetColumn(this.myNormalTablePanel1, 0);
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.myNormalTablePanel1.Controls.Add(this.labelColor);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl9);
            this.myNormalTablePanel1.Controls.Add(this.buttonEditImage);
            this.myNormalTablePanel1.Controls.Add(this.previewControl);
            this.myNormalTablePanel1.Controls.Add(this.placeholderBackColorActive);
            this.myNormalTablePanel1.Controls.Add(this.buttonExpandCollapse);
            this.myNormalTablePanel1.Controls.Add(this.buttonSelectImage);
            this.myNormalTablePanel1.Controls.Add(this.buttonDeleteImage);
            this.myNormalTablePanel1.Controls.Add(this.imageNameControl);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new Point(16, 16);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myFormMainContentTablePanel1.SetRow(this.myNormalTablePanel1, 0);
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(426, 357);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // CssBackgroundImageSelectEditForm2
            // 
            this.AcceptButton = this.CmdOK;
            this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CmdCancel;
            this.ClientSize = new System.Drawing.Size(792, 434);
            this.Controls.Add(this.myFormMainContentTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CssBackgroundImageSelectEditForm2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Hintergrundbild";
            this.FormClosing += new FormClosingEventHandler(this.CssBackgroundImageSelectEditForm2_FormClosing);
            this.Load += new EventHandler(this.CssBackgroundImageSelectEditForm2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionYValueSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionYValueSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionXValueSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionXValueSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionYUnitComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionXUnitComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatXCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fixCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatYCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYUnitComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXUnitComboBox.Properties)).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
            this.myFormMainContentTablePanel1.ResumeLayout(false);
            this.myFormMainContentTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel6)).EndInit();
            this.myNormalTablePanel6.ResumeLayout(false);
            this.myNormalTablePanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel5)).EndInit();
            this.myNormalTablePanel5.ResumeLayout(false);
            this.myNormalTablePanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).EndInit();
            this.myNormalTablePanel2.ResumeLayout(false);
            this.myNormalTablePanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel4)).EndInit();
            this.myNormalTablePanel4.ResumeLayout(false);
            this.myNormalTablePanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel3)).EndInit();
            this.myNormalTablePanel3.ResumeLayout(false);
            this.myNormalTablePanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
