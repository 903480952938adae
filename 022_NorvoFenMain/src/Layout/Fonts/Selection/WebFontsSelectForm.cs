/*
 * A dialog for picking one web font from the full list that WebFontsGuiController holds, narrowed
 * by a filter the user types. On load it fills the list, applies the current filter and then
 * refreshes the button state. Each edit restarts a timer, so the filter is applied only after
 * typing pauses, and only when the trimmed, lower-cased text differs from the last one applied. OK
 * stores the selected list item in SelectedFont.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;

namespace NorvoFen.Main.Layout.Fonts.Selection;

// ReSharper disable once InconsistentNaming
public class WebFontsSelectForm : DevExpressXtraFormBase
{
    /// <summary>
    /// Last filter applied by the timer, trimmed and lower-cased. It starts null, so the first tick
    /// applies even an empty filter.
    /// </summary>
    private string _previousFilter;

    private IContainer components;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit filterTextBox;
    private FontSelectionListBox fontSelectionControl;
    private System.Windows.Forms.Timer filterTimer;
    private NorvoFen.Main.Project.Configuration.GlobalElementInfoControl offlineInfoControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
    private FontSelectionTooManyInfoControl tooManyFontsInfoControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;

    public WebFontsSelectForm()
    {
        this.InitializeComponent();

        if (!NorvoFen.ExtendedControls.Core.DesignModeHelper.IsDesignMode)
        {
            // Waits at least 900 ms, or longer if the system hover time is longer. For example, a
            // 400 ms hover time gives 900 ms.
            this.filterTimer.Interval = Math.Max(SystemInformation.MouseHoverTime, 900);

            // Treating Return as an input key and marking it handled keeps Enter in the filter box
            // from reaching the form's accept button.
            this.filterTextBox.PreviewKeyDown += (_, e) => e.IsInputKey = e.KeyCode == Keys.Return;
            this.filterTextBox.KeyDown += (_, e) => e.Handled = e.KeyCode == Keys.Return;

            this.offlineInfoControl.Visible = !NorvoFen.Main.WebAccess.InternetConnectionChecker.IsZetaWebServerAvailable(false, true);
        }
    }

    public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(this.UuiController))
        {
            base.DoUpdateUI(information);

            // OK needs a non-empty list and a selection. A filter that matches nothing gives
            // ItemCount 0 and disables it.
            this.buttonOK.Enabled = !(this.fontSelectionControl.ItemCount <= 0 || this.fontSelectionControl.SelectedIndex < 0);
        }
    }

    /// <summary>
    /// Passes the trimmed text with its case kept, shows the clear button only for non-empty text,
    /// and refreshes the UI so OK follows the new list.
    /// </summary>
    private void applyFilter()
    {
        var filter = this.filterTextBox.Text.Trim();

        this.fontSelectionControl.ApplyFilter(filter);

        this.filterTextBox.Properties.Buttons[0].Visible = !string.IsNullOrEmpty(filter);

        this.PerformUpdateUI();
    }

    /// <summary>
    /// Base lists are filled first, then the list gets every font from the shared controller.
    /// </summary>
    protected override async Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();

        this.fontSelectionControl.SetAllFonts(WebFontsGuiController.Instance.AllFonts);
    }

    /// <summary>
    /// Stopping the timer drops any pending tick. Setting _previousFilter to empty stops a later
    /// tick on the cleared box from filtering again.
    /// </summary>
    private void filterTextBox_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        this.filterTextBox.Text = string.Empty;
        this.filterTextBox.Properties.Buttons[0].Visible = false;
        this.filterTimer.Stop();
        this._previousFilter = string.Empty;
        this.applyFilter();
    }

    private void fontSelectionControl_DoubleClick(object sender, EventArgs e)
    {
        // Refreshing first makes the Enabled check below reflect the current selection, so a
        // double-click with nothing selected does nothing.
        this.PerformUpdateUI();

        if (this.buttonOK.Enabled)
        {
            this.buttonOK.PerformClick();
        }
    }

    private async void buttonOK_Click(object sender, EventArgs e)
    {
        try
        {
            var before = this.DialogResult;

            // Holding DialogResult at None keeps the modal form open while the await yields. The
            // result set by the click is restored only if FillControlsToItem succeeds. On an
            // exception the dialog stays open and SelectedFont is left unchanged.
            this.DialogResult = DialogResult.None;

            await this.FillControlsToItem();

            this.DialogResult = before;

            // Null if the selected item is not a GoogleFontModel.
            this.SelectedFont = this.fontSelectionControl.SelectedItem as GoogleFontModel;
        }
        catch (Exception exception)
        {
            MainHost.Instance.NotifyAboutException(exception);
        }
    }

    public GoogleFontModel SelectedFont { get; private set; }

    protected override async Task FillItemToControls()
    {
        await base.FillItemToControls();

        // Re-applies the filter so the list matches the text already in the box.
        this.applyFilter();
    }

    private async void WebFontsSelectForm_Load(object sender, EventArgs e)
    {
        try
        {
            if (!NorvoFen.ExtendedControls.Core.DesignModeHelper.IsDesignMode)
            {
                this.CenterToParent();

                // The clear button is hidden until some filter text exists.
                this.filterTextBox.Properties.Buttons[0].Visible = false;

                await this.InitiallyFillLists();

                await this.FillItemToControls();

                this.PerformUpdateUI();
            }
        }
        catch (Exception exception)
        {
            MainHost.Instance.NotifyAboutException(exception);
        }
    }

    public override void PublicCenterToScreen()
    {
        this.CenterToParent();
    }

    protected override void OnLocationChanged(EventArgs e)
    {
        base.OnLocationChanged(e);

        Trace.TraceInformation($"Location changed to {this.Location}.");
    }

    private void filterTextBox_EditValueChanged(object sender, EventArgs e)
    {
        // Stop followed by Start restarts the countdown, so rapid typing produces one tick after
        // the last key.
        this.filterTimer.Stop();

        this.filterTimer.Start();
    }

    private void filterTimer_Tick(object sender, EventArgs e)
    {
        // Stopping here makes the timer fire once per pause.
        this.filterTimer.Stop();

        var curFilter = this.filterTextBox.Text.Trim().ToLowerInvariant();

        // The lower-cased comparison means a change of case alone, such as "Roboto" to "roboto",
        // does not re-filter.
        if (this._previousFilter != curFilter)
        {
            this._previousFilter = curFilter;

            // Layout is suspended during filtering and resumed without an immediate layout pass.
            this.SuspendLayout();
            this.applyFilter();
            this.ResumeLayout(performLayout: false);
        }
    }

    private void fontSelectionControl_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.PerformUpdateUI();
    }

    public void Initialize(IEnumerable<string> additionalWebFontFamilesToTakeIntoAccount)
    {
        // Forwards the extra font family names unchanged to the too-many-fonts info control.
        this.tooManyFontsInfoControl.Initialize(additionalWebFontFamilesToTakeIntoAccount);
    }

    #region Wizard generated code

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
        this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
        this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        this.fontSelectionControl = new FontSelectionListBox();
        this.filterTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
        this.filterTimer = new System.Windows.Forms.Timer(this.components);
        this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
        this.offlineInfoControl = new NorvoFen.Main.Project.Configuration.GlobalElementInfoControl();
        this.tooManyFontsInfoControl = new FontSelectionTooManyInfoControl();
        this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
        this.myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
        this.formBottomPanel1.SuspendLayout();
        ((ISupportInitialize)this.fontSelectionControl).BeginInit();
        ((ISupportInitialize)this.filterTextBox).BeginInit();
        ((ISupportInitialize)this.filterTextBox.Properties).BeginInit();
        ((ISupportInitialize)this.tablePanel1).BeginInit();
        this.tablePanel1.SuspendLayout();
        ((ISupportInitialize)this.myFormMainContentTablePanel1).BeginInit();
        this.myFormMainContentTablePanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // formBottomPanel1
        // 
        this.formBottomPanel1.Controls.Add(this.tablePanel1);
        this.formBottomPanel1.Dock = DockStyle.Bottom;
        this.formBottomPanel1.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.formBottomPanel1.Location = new Point(0, 417);
        this.formBottomPanel1.Name = "formBottomPanel1";
        this.formBottomPanel1.Size = new Size(484, 44);
        this.formBottomPanel1.TabIndex = 1;
        // 
        // buttonCancel
        // 
        this.buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        this.buttonCancel.Appearance.Options.UseFont = true;
        this.buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
        this.tablePanel1.SetColumn(this.buttonCancel, 2);
        this.buttonCancel.DialogResult = DialogResult.Cancel;
        this.buttonCancel.Dock = DockStyle.Fill;
        this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
        this.buttonCancel.InternalImageOffset = new Point(0, 0);
        this.buttonCancel.Location = new Point(361, 0);
        this.buttonCancel.Margin = new Padding(0);
        this.buttonCancel.Name = "buttonCancel";
        this.tablePanel1.SetRow(this.buttonCancel, 0);
        this.buttonCancel.Size = new Size(93, 26);
        this.buttonCancel.TabIndex = 1;
        this.buttonCancel.Text = "ABBRECHEN";
        this.buttonCancel.WantDrawFocusRectangle = true;
        // 
        // buttonOK
        // 
        this.buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        this.buttonOK.Appearance.Options.UseFont = true;
        this.buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
        this.tablePanel1.SetColumn(this.buttonOK, 1);
        this.buttonOK.DialogResult = DialogResult.OK;
        this.buttonOK.Dock = DockStyle.Fill;
        this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonOK.InternalCaptionOffset = new Point(0, 0);
        this.buttonOK.InternalImageOffset = new Point(0, 0);
        this.buttonOK.Location = new Point(263, 0);
        this.buttonOK.Margin = new Padding(0, 0, 5, 0);
        this.buttonOK.Name = "buttonOK";
        this.tablePanel1.SetRow(this.buttonOK, 0);
        this.buttonOK.Size = new Size(93, 26);
        this.buttonOK.TabIndex = 0;
        this.buttonOK.Text = "OK";
        this.buttonOK.WantDrawFocusRectangle = true;
        this.buttonOK.Click += this.buttonOK_Click;
        // 
        // fontSelectionControl
        // 
        this.fontSelectionControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.fontSelectionControl.Appearance.Options.UseFont = true;
        this.myFormMainContentTablePanel1.SetColumn(this.fontSelectionControl, 0);
        this.fontSelectionControl.Dock = DockStyle.Fill;
        this.fontSelectionControl.Location = new Point(16, 53);
        this.fontSelectionControl.Margin = new Padding(0);
        this.fontSelectionControl.Name = "fontSelectionControl";
        this.myFormMainContentTablePanel1.SetRow(this.fontSelectionControl, 1);
        this.fontSelectionControl.Size = new Size(452, 265);
        this.fontSelectionControl.TabIndex = 1;
        this.fontSelectionControl.WantDisabledBorder = false;
        this.fontSelectionControl.WantFocusBorder = true;
        this.fontSelectionControl.WantHoverBorder = true;
        this.fontSelectionControl.SelectedIndexChanged += this.fontSelectionControl_SelectedIndexChanged;
        this.fontSelectionControl.DoubleClick += this.fontSelectionControl_DoubleClick;
        // 
        // filterTextBox
        // 
        this.myFormMainContentTablePanel1.SetColumn(this.filterTextBox, 0);
        this.filterTextBox.Dock = DockStyle.Top;
        this.filterTextBox.Location = new Point(16, 16);
        this.filterTextBox.Name = "filterTextBox";
        this.filterTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.filterTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.filterTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.filterTextBox.Properties.Appearance.Options.UseFont = true;
        this.filterTextBox.Properties.Appearance.Options.UseForeColor = true;
        this.filterTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.filterTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.filterTextBox.Properties.AutoHeight = false;
        serializableAppearanceObject1.ForeColor = Color.FromArgb(54, 59, 67);
        serializableAppearanceObject1.Options.UseForeColor = true;
        serializableAppearanceObject1.Options.UseTextOptions = true;
        serializableAppearanceObject2.ForeColor = Color.FromArgb(54, 59, 67);
        serializableAppearanceObject2.Options.UseForeColor = true;
        serializableAppearanceObject2.Options.UseTextOptions = true;
        serializableAppearanceObject3.ForeColor = Color.FromArgb(54, 59, 67);
        serializableAppearanceObject3.Options.UseForeColor = true;
        serializableAppearanceObject3.Options.UseTextOptions = true;
        serializableAppearanceObject4.ForeColor = Color.FromArgb(54, 59, 67);
        serializableAppearanceObject4.Options.UseForeColor = true;
        serializableAppearanceObject4.Options.UseTextOptions = true;
        this.filterTextBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Right, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
        this.filterTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.filterTextBox.Properties.NullValuePrompt = "Filter";
        this.filterTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
        this.filterTextBox.Properties.ButtonClick += this.filterTextBox_Properties_ButtonClick;
        this.myFormMainContentTablePanel1.SetRow(this.filterTextBox, 0);
        this.filterTextBox.Size = new Size(452, 30);
        this.filterTextBox.TabIndex = 0;
        this.filterTextBox.EditValueChanged += this.filterTextBox_EditValueChanged;
        // 
        // filterTimer
        // 
        this.filterTimer.Tick += this.filterTimer_Tick;
        // 
        // formTopHorizontalLine
        // 
        this.formTopHorizontalLine.Dock = DockStyle.Top;
        this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F);
        this.formTopHorizontalLine.Location = new Point(0, 0);
        this.formTopHorizontalLine.Name = "formTopHorizontalLine";
        this.formTopHorizontalLine.Size = new Size(484, 1);
        this.formTopHorizontalLine.TabIndex = 3;
        // 
        // offlineInfoControl
        // 
        this.offlineInfoControl.BackColor = Color.White;
        this.offlineInfoControl.Dock = DockStyle.Top;
        this.offlineInfoControl.Location = new Point(0, 1);
        this.offlineInfoControl.Name = "offlineInfoControl";
        this.offlineInfoControl.Size = new Size(484, 33);
        this.offlineInfoControl.TabIndex = 2;
        this.offlineInfoControl.TabStop = false;
        this.offlineInfoControl.Text = "Keine Internet-Verbindung, Webfonts nur eingeschränkt nutzbar";
        // 
        // tooManyFontsInfoControl
        // 
        this.tooManyFontsInfoControl.BackColor = Color.White;
        this.tooManyFontsInfoControl.Cursor = Cursors.Hand;
        this.tooManyFontsInfoControl.Dock = DockStyle.Top;
        this.tooManyFontsInfoControl.Location = new Point(0, 34);
        this.tooManyFontsInfoControl.Name = "tooManyFontsInfoControl";
        this.tooManyFontsInfoControl.Size = new Size(484, 49);
        this.tooManyFontsInfoControl.TabIndex = 4;
        this.tooManyFontsInfoControl.TabStop = false;
        // 
        // tablePanel1
        // 
        this.tablePanel1.Appearance.BackColor = Color.Transparent;
        this.tablePanel1.Appearance.Options.UseBackColor = true;
        this.tablePanel1.AutoSize = false;
        this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
        this.tablePanel1.Controls.Add(this.buttonOK);
        this.tablePanel1.Controls.Add(this.buttonCancel);
        this.tablePanel1.Dock = DockStyle.Fill;
        this.tablePanel1.Location = new Point(15, 9);
        this.tablePanel1.Name = "tablePanel1";
        this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        this.tablePanel1.Size = new Size(454, 26);
        this.tablePanel1.TabIndex = 5;
        // 
        // myFormMainContentTablePanel1
        // 
        this.myFormMainContentTablePanel1.AutoSize = true;
        this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        this.myFormMainContentTablePanel1.Controls.Add(this.filterTextBox);
        this.myFormMainContentTablePanel1.Controls.Add(this.fontSelectionControl);
        this.myFormMainContentTablePanel1.Dock = DockStyle.Fill;
        this.myFormMainContentTablePanel1.Location = new Point(0, 83);
        this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
        this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        this.myFormMainContentTablePanel1.Size = new Size(484, 334);
        this.myFormMainContentTablePanel1.TabIndex = 0;
        // 
        // WebFontsSelectForm
        // 
        this.AcceptButton = this.buttonOK;
        this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
        this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new SizeF(7F, 17F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.AutoSize = false;
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new Size(484, 461);
        this.Controls.Add(this.myFormMainContentTablePanel1);
        this.Controls.Add(this.formBottomPanel1);
        this.Controls.Add(this.tooManyFontsInfoControl);
        this.Controls.Add(this.offlineInfoControl);
        this.Controls.Add(this.formTopHorizontalLine);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new Size(486, 493);
        this.Name = "WebFontsSelectForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Schriftart auswählen";
        this.Load += this.WebFontsSelectForm_Load;
        this.formBottomPanel1.ResumeLayout(false);
        this.formBottomPanel1.PerformLayout();
        ((ISupportInitialize)this.fontSelectionControl).EndInit();
        ((ISupportInitialize)this.filterTextBox.Properties).EndInit();
        ((ISupportInitialize)this.filterTextBox).EndInit();
        ((ISupportInitialize)this.tablePanel1).EndInit();
        this.tablePanel1.ResumeLayout(false);
        ((ISupportInitialize)this.myFormMainContentTablePanel1).EndInit();
        this.myFormMainContentTablePanel1.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
}
