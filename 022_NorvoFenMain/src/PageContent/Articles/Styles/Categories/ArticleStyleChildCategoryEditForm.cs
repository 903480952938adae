/*
 * Edits a WebStyleChildCategory in a fixed dialog. Initialize copies the item's four values into
 * the editors, and every change to a name or the order position re-runs the UI update that decides
 * whether OK is enabled. On OK the editor values are written back into the same item object, and
 * the dialog closes only after that write has finished. The caller reads the result from the item
 * it passed in.
 */
#region

using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

#endregion

namespace NorvoFen.Main.PageContent.Articles.Styles.Categories;

public class ArticleStyleChildCategoryEditForm :
    NorvoFen.ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
{
    /// <summary>
    /// The caller's object, edited in place. It stays null until Initialize runs, so Initialize
    /// must come before OK is pressed.
    /// </summary>
    private WebStyleChildCategory _item;

    public ArticleStyleChildCategoryEditForm()
    {
        InitializeComponent();
    }

    public override void DoUpdateUI(
        NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation
            information)
    {
        if (information.CanDoUpdateUI(this.UuiController))
        {
            base.DoUpdateUI(information);
            // Only the two names are checked, after trimming. For example, "  " trims to length 0
            // and keeps OK disabled.
            this.CmdOK.Enabled = (this.uiNameTextEdit.Text.Trim().Length > 0) &&
                                 (this.internalNameTextExit.Text.Trim().Length > 0);
        }
    }

    private void PageItemStyleChildCategoryEditForm_Load(object sender, EventArgs e)
    {
        this.CenterToParent();
        // Sets the first OK state from whatever Initialize already put into the editors.
        this.PerformUpdateUI();
    }

    private async void buttonOK_Click(object sender, EventArgs e)
    {
        try
        {
            // By the time Click fires, the OK button's DialogResult has already set the form's
            // result to OK.
            var before = DialogResult;
            // Setting None keeps the modal dialog open while the await hands control back to the
            // message loop.
            DialogResult = DialogResult.None;
            await this.FillControlsToItem();
            // Restoring OK closes the dialog only after the item has been filled. If an exception
            // is thrown, the result stays None, so the dialog stays open and the host is notified.
            DialogResult = before;
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    /// <summary>
    /// Setting the editor texts raises their EditValueChanged handlers, which recompute the OK
    /// state.
    /// </summary>
    public void Initialize(WebStyleChildCategory item)
    {
        _item = item;
        this.uiNameTextEdit.Text = item.UIName;
        this.orderPositionControl.Value = (decimal) item.OrderPosition;
        this.internalNameTextExit.Text = item.InternalName;
        this.isDefaultCheckEdit.Checked = item.IsDefaultChildCategory;
    }

    protected override async Task FillControlsToItem()
    {
        await base.FillControlsToItem();
        _item.UIName = uiNameTextEdit.Text.Trim();
        // The spin edit holds integers only, so the decimal-to-int cast keeps the shown value.
        _item.OrderPosition = (int) orderPositionControl.Value;
        _item.InternalName = internalNameTextExit.Text.Trim();
        // The check box has no change handler because it plays no part in enabling OK.
        _item.IsDefaultChildCategory = isDefaultCheckEdit.Checked;
    }

    /// <summary>
    /// This handler and the two below it all re-run DoUpdateUI through PerformUpdateUI.
    /// </summary>
    private void uiNameTextEdit_EditValueChanged(object sender, EventArgs e)
    {
        PerformUpdateUI();
    }

    private void orderPositionControl_EditValueChanged(object sender, EventArgs e)
    {
        PerformUpdateUI();
    }

    private void internalNameTextExit_EditValueChanged(object sender, EventArgs e)
    {
        PerformUpdateUI();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.isDefaultCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
      this.labelControl11 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      this.orderPositionControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
      this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      this.labelControl9 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      this.internalNameTextExit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
      this.uiNameTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
      this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
      this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
      this.CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
      this.CmdCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
      this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
      this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
      ((System.ComponentModel.ISupportInitialize)(this.isDefaultCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderPositionControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderPositionControl.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.internalNameTextExit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.internalNameTextExit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiNameTextEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiNameTextEdit.Properties)).BeginInit();
      this.formBottomPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
      this.tablePanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
      this.myNormalTablePanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // isDefaultCheckEdit
      // 
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetColumn(this.isDefaultCheckEdit, 1);
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetColumnSpan(this.isDefaultCheckEdit, 2);
      this.isDefaultCheckEdit.Location = new System.Drawing.Point(111, 127);
      this.isDefaultCheckEdit.Margin = new System.Windows.Forms.Padding(0);
      this.isDefaultCheckEdit.Name = "isDefaultCheckEdit";
      this.isDefaultCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.isDefaultCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.isDefaultCheckEdit.Properties.Appearance.Options.UseFont = true;
      this.isDefaultCheckEdit.Properties.Appearance.Options.UseForeColor = true;
      this.isDefaultCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.isDefaultCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.isDefaultCheckEdit.Properties.AutoWidth = true;
      this.isDefaultCheckEdit.Properties.Caption = "Standard-Kategorie";
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetRow(this.isDefaultCheckEdit, 3);
      this.isDefaultCheckEdit.Size = new System.Drawing.Size(139, 17);
      this.isDefaultCheckEdit.TabIndex = 6;
      // 
      // labelControl11
      // 
      this.labelControl11.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.labelControl11.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.labelControl11.Appearance.Options.UseFont = true;
      this.labelControl11.Appearance.Options.UseForeColor = true;
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetColumn(this.labelControl11, 0);
      this.labelControl11.IsGrayed = false;
      this.labelControl11.Location = new System.Drawing.Point(16, 59);
      this.labelControl11.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
      this.labelControl11.Name = "labelControl11";
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetRow(this.labelControl11, 1);
      this.labelControl11.Size = new System.Drawing.Size(72, 17);
      this.labelControl11.TabIndex = 2;
      this.labelControl11.Text = "Reihenfolge:";
      // 
      // orderPositionControl
      // 
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetColumn(this.orderPositionControl, 1);
      this.orderPositionControl.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.orderPositionControl.Location = new System.Drawing.Point(111, 53);
      this.orderPositionControl.MaxWidth = 0;
      this.orderPositionControl.MinWidth = 0;
      this.orderPositionControl.Name = "orderPositionControl";
      this.orderPositionControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.orderPositionControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.orderPositionControl.Properties.Appearance.Options.UseFont = true;
      this.orderPositionControl.Properties.Appearance.Options.UseForeColor = true;
      this.orderPositionControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.orderPositionControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.orderPositionControl.Properties.AutoHeight = false;
      this.orderPositionControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.orderPositionControl.Properties.IsFloatValue = false;
      this.orderPositionControl.Properties.Mask.EditMask = "N00";
      this.orderPositionControl.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
      this.orderPositionControl.Properties.MinValue = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetRow(this.orderPositionControl, 1);
      this.orderPositionControl.Size = new System.Drawing.Size(87, 30);
      this.orderPositionControl.TabIndex = 3;
      this.orderPositionControl.EditValueChanged += new System.EventHandler(this.orderPositionControl_EditValueChanged);
      // 
      // myLabelControl1
      // 
      this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.myLabelControl1.Appearance.Options.UseFont = true;
      this.myLabelControl1.Appearance.Options.UseForeColor = true;
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetColumn(this.myLabelControl1, 0);
      this.myLabelControl1.IsGrayed = false;
      this.myLabelControl1.Location = new System.Drawing.Point(16, 96);
      this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
      this.myLabelControl1.Name = "myLabelControl1";
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetRow(this.myLabelControl1, 2);
      this.myLabelControl1.Size = new System.Drawing.Size(87, 17);
      this.myLabelControl1.TabIndex = 4;
      this.myLabelControl1.Text = "Interner Name:";
      // 
      // labelControl9
      // 
      this.labelControl9.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.labelControl9.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.labelControl9.Appearance.Options.UseFont = true;
      this.labelControl9.Appearance.Options.UseForeColor = true;
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetColumn(this.labelControl9, 0);
      this.labelControl9.IsGrayed = false;
      this.labelControl9.Location = new System.Drawing.Point(16, 22);
      this.labelControl9.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
      this.labelControl9.Name = "labelControl9";
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetRow(this.labelControl9, 0);
      this.labelControl9.Size = new System.Drawing.Size(55, 17);
      this.labelControl9.TabIndex = 0;
      this.labelControl9.Text = "UI-Name:";
      // 
      // internalNameTextExit
      // 
      this.internalNameTextExit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetColumn(this.internalNameTextExit, 1);
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetColumnSpan(this.internalNameTextExit, 2);
      this.internalNameTextExit.Location = new System.Drawing.Point(111, 90);
      this.internalNameTextExit.Name = "internalNameTextExit";
      this.internalNameTextExit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.internalNameTextExit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.internalNameTextExit.Properties.Appearance.Options.UseFont = true;
      this.internalNameTextExit.Properties.Appearance.Options.UseForeColor = true;
      this.internalNameTextExit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.internalNameTextExit.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.internalNameTextExit.Properties.AutoHeight = false;
      this.internalNameTextExit.Properties.NullValuePrompt = null;
      this.internalNameTextExit.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorNullValuePromptWhenFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorNullValuePromptWhenEmpty) 
            | DevExpress.XtraEditors.ShowNullValuePromptOptions.HintNullValuePromptWhenEmpty)));
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetRow(this.internalNameTextExit, 2);
      this.internalNameTextExit.Size = new System.Drawing.Size(230, 30);
      this.internalNameTextExit.TabIndex = 5;
      this.internalNameTextExit.EditValueChanged += new System.EventHandler(this.internalNameTextExit_EditValueChanged);
      // 
      // uiNameTextEdit
      // 
      this.uiNameTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetColumn(this.uiNameTextEdit, 1);
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetColumnSpan(this.uiNameTextEdit, 2);
      this.uiNameTextEdit.Location = new System.Drawing.Point(111, 16);
      this.uiNameTextEdit.Name = "uiNameTextEdit";
      this.uiNameTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.uiNameTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.uiNameTextEdit.Properties.Appearance.Options.UseFont = true;
      this.uiNameTextEdit.Properties.Appearance.Options.UseForeColor = true;
      this.uiNameTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.uiNameTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.uiNameTextEdit.Properties.AutoHeight = false;
      this.uiNameTextEdit.Properties.NullValuePrompt = null;
      this.uiNameTextEdit.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorNullValuePromptWhenFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorNullValuePromptWhenEmpty) 
            | DevExpress.XtraEditors.ShowNullValuePromptOptions.HintNullValuePromptWhenEmpty)));
      ((DevExpress.Utils.Layout.TablePanel)(this.myNormalTablePanel1)).SetRow(this.uiNameTextEdit, 0);
      this.uiNameTextEdit.Size = new System.Drawing.Size(230, 30);
      this.uiNameTextEdit.TabIndex = 1;
      this.uiNameTextEdit.EditValueChanged += new System.EventHandler(this.uiNameTextEdit_EditValueChanged);
      // 
      // formBottomPanel1
      // 
      this.formBottomPanel1.Controls.Add(this.tablePanel1);
      this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
      this.formBottomPanel1.Location = new System.Drawing.Point(0, 161);
      this.formBottomPanel1.Name = "formBottomPanel1";
      this.formBottomPanel1.Size = new System.Drawing.Size(357, 44);
      this.formBottomPanel1.TabIndex = 1;
      // 
      // tablePanel1
      // 
      this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.tablePanel1.Appearance.Options.UseBackColor = true;
      this.tablePanel1.AutoSize = false;
      this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
      this.tablePanel1.Controls.Add(this.CmdOK);
      this.tablePanel1.Controls.Add(this.CmdCancel);
      this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tablePanel1.Location = new System.Drawing.Point(15, 9);
      this.tablePanel1.Name = "tablePanel1";
      this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.tablePanel1.Size = new System.Drawing.Size(327, 26);
      this.tablePanel1.TabIndex = 0;
      // 
      // CmdOK
      // 
      this.CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.CmdOK.Appearance.Options.UseFont = true;
      this.CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.CmdOK.AppearanceDisabled.Options.UseForeColor = true;
      ((DevExpress.Utils.Layout.TablePanel)(this.tablePanel1)).SetColumn(this.CmdOK, 1);
      this.CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
      this.CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
      this.CmdOK.Location = new System.Drawing.Point(136, 0);
      this.CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.CmdOK.Name = "CmdOK";
      ((DevExpress.Utils.Layout.TablePanel)(this.tablePanel1)).SetRow(this.CmdOK, 0);
      this.CmdOK.Size = new System.Drawing.Size(93, 26);
      this.CmdOK.TabIndex = 0;
      this.CmdOK.Text = "OK";
      this.CmdOK.WantDrawFocusRectangle = true;
      this.CmdOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // CmdCancel
      // 
      this.CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.CmdCancel.Appearance.Options.UseFont = true;
      this.CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
      ((DevExpress.Utils.Layout.TablePanel)(this.tablePanel1)).SetColumn(this.CmdCancel, 2);
      this.CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.CmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.CmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
      this.CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
      this.CmdCancel.Location = new System.Drawing.Point(234, 0);
      this.CmdCancel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
      this.CmdCancel.Name = "CmdCancel";
      ((DevExpress.Utils.Layout.TablePanel)(this.tablePanel1)).SetRow(this.CmdCancel, 0);
      this.CmdCancel.Size = new System.Drawing.Size(93, 26);
      this.CmdCancel.TabIndex = 1;
      this.CmdCancel.Text = "ABBRECHEN";
      this.CmdCancel.WantDrawFocusRectangle = true;
      // 
      // formTopHorizontalLine
      // 
      this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
      this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
      this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
      this.formTopHorizontalLine.Name = "formTopHorizontalLine";
      this.formTopHorizontalLine.Size = new System.Drawing.Size(357, 1);
      this.formTopHorizontalLine.TabIndex = 3;
      // 
      // myNormalTablePanel1
      // 
      this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 87F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myNormalTablePanel1.Controls.Add(this.labelControl9);
      this.myNormalTablePanel1.Controls.Add(this.labelControl11);
      this.myNormalTablePanel1.Controls.Add(this.orderPositionControl);
      this.myNormalTablePanel1.Controls.Add(this.isDefaultCheckEdit);
      this.myNormalTablePanel1.Controls.Add(this.uiNameTextEdit);
      this.myNormalTablePanel1.Controls.Add(this.internalNameTextExit);
      this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
      this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 1);
      this.myNormalTablePanel1.Name = "myNormalTablePanel1";
      this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myNormalTablePanel1.Size = new System.Drawing.Size(357, 160);
      this.myNormalTablePanel1.TabIndex = 0;
      // 
      // ArticleStyleChildCategoryEditForm
      // 
      this.AcceptButton = this.CmdOK;
      this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.Appearance.Options.UseForeColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.CmdCancel;
      this.ClientSize = new System.Drawing.Size(357, 205);
      this.Controls.Add(this.myNormalTablePanel1);
      this.Controls.Add(this.formBottomPanel1);
      this.Controls.Add(this.formTopHorizontalLine);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ArticleStyleChildCategoryEditForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Kategorie bearbeiten";
      this.Load += new System.EventHandler(this.PageItemStyleChildCategoryEditForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.isDefaultCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderPositionControl.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderPositionControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.internalNameTextExit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.internalNameTextExit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiNameTextEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiNameTextEdit)).EndInit();
      this.formBottomPanel1.ResumeLayout(false);
      this.formBottomPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
      this.tablePanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
      this.myNormalTablePanel1.ResumeLayout(false);
      this.myNormalTablePanel1.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.ComponentModel.IContainer components;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdCancel;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl9;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit uiNameTextEdit;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl11;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit orderPositionControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit internalNameTextExit;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit isDefaultCheckEdit;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myNormalTablePanel1;
}
