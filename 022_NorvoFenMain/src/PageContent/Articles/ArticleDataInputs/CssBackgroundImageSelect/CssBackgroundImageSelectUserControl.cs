/*
 * A one-line picker for a CSS background: a read-only button edit shows the chosen colour as its
 * back colour and text, a small thumbnail of the chosen image, or a message when there is no image
 * or it cannot be found. The state lives in a string-keyed dictionary handed in by SetInformation
 * under one field name, and every read or write goes through CssBackgroundImageSelectController.
 * Clicking the box opens an edit dialog on that same dictionary, the delete button clears the
 * image, and both end in refreshGuiFields and a value-changed event. GetInformation copies the
 * model out to a caller's dictionary.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using Zeta.VoyagerLibrary.Core.WinForms;
using ZetaAsync;
using EldaFen;
using NorvoFen.BaseImaging;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.PageContent.Articles.Common.CssBackground;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.Dialogs;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Implementation.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImage;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeGui.MiscControls;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelect;

public class CssBackgroundImageSelectUserControl : DevExpressXtraUserControlBase, IModifyAware
{
    protected override Padding DefaultMargin => MyTextEdit.DefMargin;

    public CssBackgroundImageSelectUserControl()
    {
        InitializeComponent();

        // Outside the designer, the caret is hidden and the selection is reset on every click and
        // mouse event, so the read-only box never shows selected text.
        if (!DesignModeHelper.IsDesignMode)
        {
            imageTextBox.DoHideCaret();
            imageTextBox.Click += (a, b) => imageTextBox.SelectionLength = 0;
            imageTextBox.MouseClick += (a, b) => imageTextBox.SelectionLength = 0;
            imageTextBox.DoubleClick += (a, b) => imageTextBox.SelectionLength = 0;
            imageTextBox.MouseLeave += (a, b) => imageTextBox.SelectionLength = 0;
            imageTextBox.MouseUp += (a, b) => imageTextBox.SelectionLength = 0;
            imageTextBox.MouseMove += (a, b) => imageTextBox.SelectionLength = 0;
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize
    {
        // The getter ignores any stored value: the width is fixed at 16384 and the height at one
        // line, so the control never grows taller than a single text row.
        get { return new Size(16384, BasicDimensionsAccessor.OneLineHeight(this)); }
        set { base.MaximumSize = value; }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize
    {
        // Only the width set by callers is kept; the height is always forced to the one-line
        // height, both here and in the setter.
        get { return new Size(base.MinimumSize.Width, BasicDimensionsAccessor.OneLineHeight(this)); }
        set
        {
            var s = value;
            s.Height = BasicDimensionsAccessor.OneLineHeight(this);
            base.MinimumSize = s;
        }
    }

    /// <summary>
    /// Set to true by SetInformation and not read anywhere in this class.
    /// </summary>
    bool IModifyAware.IsModified { get; set; }

    public void Initialize()
    {
    }

    /// <summary>
    /// Raised after SetInformation, after the delete button, and after the edit dialog closes with
    /// OK.
    /// </summary>
    public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;
    public event EventHandler<EditControlValueChangedEventArgs> EditControlLiveValueChanged;

    private void notifyEditControlLiveValueChanged()
    {
        EditControlLiveValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
    }

    private void notifyEditControlValueChanged()
    {
        EditControlValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
    }

    /// <summary>
    /// When values is a different dictionary from the bound one, the model is copied across first.
    /// If the bound model is empty, the field is then deleted from values, so an empty background
    /// is removed rather than stored.
    /// </summary>
    public void GetInformation(StringObjectDictionary values, string fieldName)
    {
        if (!ReferenceEquals(values, _values))
        {
            var model = CssBackgroundImageSelectController.GetModel(_values, _fieldName);
            CssBackgroundImageSelectController.PutModel(values, fieldName, model);
        }

        var imageSelectModel = CssBackgroundImageSelectController.GetModel(_values, _fieldName);

        if (imageSelectModel.IsEmpty())
        {
            CssBackgroundImageSelectController.DeleteModel(
                values, fieldName, MainHost.Instance.Project, true);
        }
    }

    /// <summary>
    /// Must run before anything else that reads the model, because it sets the dictionary, field
    /// name and style that the other methods use. For a new article, the defaults come from the
    /// style's field definition whose name matches case-insensitively, and First throws if there is
    /// none.
    /// </summary>
    public void SetInformation(StringObjectDictionary values, string fieldName, IArticleStyleLike style, bool isNew)
    {
        _values = values;
        _fieldName = fieldName;
        _style = style;

        if (isNew)
        {
            var fieldDefinition = _style.FieldDefinitions.First(fd => fd.Name.EqualsNoCase(_fieldName));
            var model = CssBackgroundImageSelectController.GetDefaults(fieldDefinition.Defaults);
            CssBackgroundImageSelectController.PutModel(_values, _fieldName, model);
        }

        ((IModifyAware)this).IsModified = true;
        refreshGuiFields();
        notifyEditControlValueChanged();
    }

    /// <summary>
    /// Looked up again on each access from the model's ImageObjectID, so it always reflects the
    /// current dictionary.
    /// </summary>
    private WebImageAsset selectedImage
    {
        get
        {
            var model = CssBackgroundImageSelectController.GetModel(_values, _fieldName);
            return MainHost.Instance.Project
                .AssetManager.GetImageAssetByObjectID(model.ImageObjectID);
        }
    }

    /// <summary>
    /// Builds the whole visible state from the model. The image text or message is set first, then
    /// the colour, because when the file exists the colour text replaces the box text.
    /// </summary>
    private void refreshGuiFields()
    {
        var imageAsset = selectedImage;
        updatePreview(imageAsset);

        // An asset that is set but whose original file is missing falls through to the
        // invalid-image message below.
        bool imageFileExists = !imageAsset.IsNullOrEmpty()
                               && imageAsset.DoesFileExist(ImageFileVersion1.Original);
        if (imageFileExists)
        {
            imageTextBox.ToolTip = Resources.Edit;
            imageTextBox.Properties.NullValuePrompt = String.Empty;
            imageTextBox.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            imageTextBox.Properties.Appearance.Options.UseTextOptions = true;
        }
        else
        {
            imageTextBox.ToolTip = Resources.Edit;
            var imageSelectModel = CssBackgroundImageSelectController.GetModel(_values, _fieldName);
            // An empty ID means nothing was chosen; a non-empty ID whose file is missing is shown
            // as invalid.
            if (string.IsNullOrEmpty(imageSelectModel.ImageObjectID))
            {
                imageTextBox.Text = Resources.NoImageSelected;
                imageTextBox.Properties.NullValuePrompt = String.Empty;
                imageTextBox.ForeColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin
                    .DialogElementAppearanceInfos.TextBoxAppearanceInfos.CueTextColor;
            }
            else
            {
                imageTextBox.Text = Resources.InvalidImageSelected;
                imageTextBox.Properties.NullValuePrompt = String.Empty;
            }

            imageTextBox.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            imageTextBox.Properties.Appearance.Options.UseTextOptions = true;
        }

        var value = CssBackgroundImageSelectController.GetModel(_values, _fieldName).Color;
        Color color = ColorConvertingHelper.Instance.ConvertHtmlColorToColor(value) ?? Color.Transparent;
        // A conversion that returns Color.Empty is treated the same as one that fails: both become
        // Transparent.
        if (color == Color.Empty) color = Color.Transparent;

        imageTextBox.BackgroundImage = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin
            .ExternalResources.LogoImageDrawingResourcesHolder.Checkerboard;
        string text = ColorConvertingHelper.Instance.GetColorText(color);
        if (imageFileExists) imageTextBox.Text = text;
        imageTextBox.BackColor = color;

        var grayColor = ColorHelper.MakeGrayScale(color);
        // Black text is used when the grayscale red channel is at least 128 or the colour is at
        // least half transparent; for example, Transparent has alpha 0 and so always gets black
        // text. Otherwise the text is white.
        Color textColor = (grayColor.R >= 128 || color.A <= 128) ? Color.Black : Color.White;
        imageTextBox.ForeColor = textColor;

        this.PerformUpdateUI(null);
    }

    /// <summary>
    /// Replaces the cached thumbnail, disposing the old one first, and invalidates the control so
    /// the Paint handler draws the new image or none.
    /// </summary>
    private void updatePreview(WebImageAsset asset)
    {
        if (asset == null || !asset.DoesFileExist(ImageFileVersion1.Original))
        {
            _imageToDisplay.SafeDispose();
            _imageToDisplay = null;
        }
        else
        {
            _imageToDisplay.SafeDispose();
            _imageToDisplay = new ZetaImagingLoaderSaver().LoadImage(
                new FileInfo(asset.GetFilePath(ImageFileVersion1.Original)),
                asset.WebProject.SettingsImages.LoadImagesWithColorProfile,
                null);
        }

        this.Invalidate();
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(base.UuiController))
        {
            base.DoUpdateUI(information);

            var imageSelectModel = CssBackgroundImageSelectController.GetModel(_values, _fieldName);

            // Button 0 is the delete button, shown only while an image ID is set.
            imageTextBox.Properties.Buttons[0].Visible =
                !string.IsNullOrEmpty(imageSelectModel.ImageObjectID);
        }
    }

    /// <summary>
    /// Only index 0 exists, and any other index throws. The delete runs on a clone of the
    /// dictionary, and the resulting model is then written back into the bound dictionary under the
    /// same field.
    /// </summary>
    private void urlTextBox_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        int buttonIndex = e.Button.Index;
        switch (buttonIndex)
        {
            case 0:
                StringObjectDictionary clonedValues = (StringObjectDictionary)_values.Clone();

                // Datei löschen
                CssBackgroundImageSelectController.DeleteModel(
                    clonedValues, _fieldName, MainHost.Instance.Project, true);

                var model = CssBackgroundImageSelectController.GetModel(clonedValues, _fieldName);
                CssBackgroundImageSelectController.PutModel(_values, _fieldName, model);
                refreshGuiFields();

                notifyEditControlValueChanged();
                // Skips the next Click on the box, so a click that follows the delete button does
                // not also open the edit dialog.
                _ignoreNextClick = true;
                break;
            default:
                throw new IndexOutOfRangeException();
        }
    }

    private void doSelectOrEditImage()
    {
        // The dialog receives the bound dictionary itself, and the display is refreshed and the
        // change raised only when it closes with OK.
        using (CssBackgroundImageSelectEditForm2 form = new CssBackgroundImageSelectEditForm2())
        {
            form.SetInformation(_values, _fieldName, _style, false);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                refreshGuiFields();
                notifyEditControlValueChanged();
            }
        }
    }

    private void imageTextBox_Click(object sender, EventArgs e)
    {
        // Clears the flag on every click, so at most one click is swallowed after a delete.
        if (_ignoreNextClick == false)
        {
            this.doSelectOrEditImage();
        }

        _ignoreNextClick = false;
    }

    private void imageTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        urlTextBox_Properties_ButtonClick(sender, e);
    }

    private void imageTextBox_ButtonPressed(object sender, ButtonPressedEventArgs e)
    {
        urlTextBox_Properties_ButtonClick(sender, e);
    }

    #region from CssBackgroundImageSelectUserControl

    /// <summary>
    /// The bound dictionary set by SetInformation; the model for _fieldName is read from and
    /// written to it.
    /// </summary>
    private StringObjectDictionary _values;
    private string _fieldName;
    /// <summary>
    /// Owned thumbnail, disposed when replaced in updatePreview and when the handle is destroyed.
    /// </summary>
    private Image _imageToDisplay;
    private bool _ignoreNextClick;
    /// <summary>
    /// Used for new-item defaults and passed on to the edit dialog.
    /// </summary>
    private IArticleStyleLike _style;

    #endregion

    #region from CssBackgroundImageSelectUserControl

    protected override void OnHandleDestroyed(EventArgs e)
    {
        base.OnHandleDestroyed(e);
        _imageToDisplay.SafeDispose();
    }

    private void imageTextBox_Paint(object sender, PaintEventArgs e)
    {
        if (_imageToDisplay != null)
        {
            // The thumbnail fits a box 24 wide and six less than the control's height. For
            // example, with a height of 26 the box is 24 by 20, and a 100 by 50 image gets factors
            // of 0.24 and 0.4. The smaller one, 0.24, gives 24 by 12, drawn at x 3 and y 3 + (20 -
            // 12) / 2 = 7.
            var maxSize = new SizeF(24, ClientRectangle.Height - 6);
            float maxScaleFactor = maxSize.Width / _imageToDisplay.Width;
            float minScaleFactor = maxSize.Height / _imageToDisplay.Height;
            float scaleFactor = Math.Min(maxScaleFactor, minScaleFactor);

            Size newSize = new Size
            (
                (int)(_imageToDisplay.Width * scaleFactor),
                (int)(_imageToDisplay.Height * scaleFactor)
            );

            e.Graphics.DrawImage(
                _imageToDisplay,
                new Rectangle(
                    ClientRectangle.Left + 3,
                    (int)(ClientRectangle.Top + 3 + (maxSize.Height - newSize.Height) / 2),
                    newSize.Width,
                    newSize.Height),
                0,
                0,
                _imageToDisplay.Width,
                _imageToDisplay.Height,
                GraphicsUnit.Pixel);
        }
    }

    #endregion

    #region Designer

    /// <summary>
    /// Releases the component container, which holds the tooltip controller.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds one read-only button edit filling a single-column table panel, with a single delete
    /// button at index 0, which DoUpdateUI and the button handler rely on. The edit box's Click,
    /// Paint and button events are wired to this class's handlers.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        EditorButtonImageOptions editorButtonImageOptions = new EditorButtonImageOptions();
        SerializableAppearanceObject serializableAppearanceObject;
        SerializableAppearanceObject serializableAppearanceObject2;
        SerializableAppearanceObject serializableAppearanceObject3;
        SerializableAppearanceObject serializableAppearanceObject4;
        imageTextBox = new MyButtonEdit();
        toolTipController1 = new MyToolTipController(components);
        myNormalTablePanel1 = new MyNormalTablePanel();
        ((ISupportInitialize)imageTextBox).BeginInit();
        ((ISupportInitialize)imageTextBox.Properties).BeginInit();
        ((ISupportInitialize)myNormalTablePanel1).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // imageTextBox
        // 
        myNormalTablePanel1.SetColumn(imageTextBox, 0);
        imageTextBox.Cursor = Cursors.Hand;
        imageTextBox.Dock = DockStyle.Fill;
        imageTextBox.Location = new System.Drawing.Point(0, 0);
        imageTextBox.Margin = new Padding(0);
        imageTextBox.Name = "imageTextBox";
        imageTextBox.Properties.AllowFocused = false;
        imageTextBox.Properties.AllowGlyphSkinning = DefaultBoolean.True;
        imageTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        imageTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        imageTextBox.Properties.Appearance.Options.UseFont = true;
        imageTextBox.Properties.Appearance.Options.UseForeColor = true;
        imageTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        imageTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        imageTextBox.Properties.AutoHeight = false;
        serializableAppearanceObject = new SerializableAppearanceObject();
        serializableAppearanceObject.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        serializableAppearanceObject.Options.UseForeColor = true;
        serializableAppearanceObject.Options.UseTextOptions = true;
        serializableAppearanceObject2 = new SerializableAppearanceObject();
        serializableAppearanceObject2.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        serializableAppearanceObject2.Options.UseForeColor = true;
        serializableAppearanceObject2.Options.UseTextOptions = true;
        serializableAppearanceObject3 = new SerializableAppearanceObject();
        serializableAppearanceObject3.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        serializableAppearanceObject3.Options.UseForeColor = true;
        serializableAppearanceObject3.Options.UseTextOptions = true;
        serializableAppearanceObject4 = new SerializableAppearanceObject();
        serializableAppearanceObject4.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        serializableAppearanceObject4.Options.UseForeColor = true;
        serializableAppearanceObject4.Options.UseTextOptions = true;
        imageTextBox.Properties.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton(ButtonPredefines.Delete, "", -1, true, true, false,
                editorButtonImageOptions, new KeyShortcut(Keys.None), serializableAppearanceObject,
                serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4,
                "Bild löschen", null, null, DevExpress.Utils.ToolTipAnchor.Default)
        });
        imageTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        imageTextBox.Properties.NullValuePrompt = "Klick zum Bearbeiten";
        imageTextBox.Properties.ReadOnly = true;
        imageTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly | ShowNullValuePromptOptions.EditValueChanged;
        imageTextBox.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
        imageTextBox.Properties.ButtonClick += urlTextBox_Properties_ButtonClick;
        myNormalTablePanel1.SetRow(imageTextBox, 0);
        imageTextBox.Size = new System.Drawing.Size(201, 30);
        imageTextBox.TabIndex = 1;
        imageTextBox.ButtonClick += imageTextBox_ButtonClick;
        imageTextBox.ButtonPressed += imageTextBox_ButtonPressed;
        imageTextBox.Click += imageTextBox_Click;
        imageTextBox.Paint += imageTextBox_Paint;
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.AutoSize = false;
        myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myNormalTablePanel1.Controls.Add(imageTextBox);
        myNormalTablePanel1.Dock = DockStyle.Fill;
        myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myNormalTablePanel1.Size = new System.Drawing.Size(201, 26);
        myNormalTablePanel1.TabIndex = 12;
        // 
        // CssBackgroundImageSelectUserControl
        // 
        Appearance.BackColor = System.Drawing.Color.Transparent;
        Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = false;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        Controls.Add(myNormalTablePanel1);
        MaximumSize = new System.Drawing.Size(3584, 26);
        MinimumSize = new System.Drawing.Size(26, 26);
        Name = "CssBackgroundImageSelectUserControl";
        Size = new System.Drawing.Size(201, 26);
        ((ISupportInitialize)imageTextBox.Properties).EndInit();
        ((ISupportInitialize)imageTextBox).EndInit();
        ((ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        myNormalTablePanel1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private System.ComponentModel.IContainer components;

    private MyButtonEdit imageTextBox;
    private MyToolTipController toolTipController1;
    private MyNormalTablePanel myNormalTablePanel1;

    #endregion
}
