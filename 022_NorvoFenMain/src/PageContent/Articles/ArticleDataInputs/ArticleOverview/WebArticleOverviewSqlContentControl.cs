/*
 * A DevExpress user control for editing the SQL filter and sort texts of an article overview
 * field. Initialize stores the owning form, whose FieldDef name prefixes the dictionary keys that
 * GetValues writes and SetValues reads, so Initialize must run before either. The example link
 * fills both boxes with a sample filter over two project pages. DoUpdateUI passes an update to the
 * base class only when the update controller allows it.
 */
using System;
using System.Linq;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeGui.ExtendedControls;
using NorvoFen.CommonInterfaces;
using Zeta.VoyagerLibrary.Core.Common;
using ExtendedControlsBase = NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleOverview
{
  public class WebArticleOverviewSqlContentControl : ExtendedControlsBase
  {
    #region fields

    /// <summary>
    /// Set by Initialize and dereferenced by GetValues and SetValues; it stays null until
    /// Initialize is called.
    /// </summary>
    WebArticleOverviewForm _owner;

    private System.ComponentModel.IContainer components = null;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit linkLabelInsertExample;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label2;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label3;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit sqlFilterTextBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit sqlSortTextBox;
    private NorvoFen.RuntimeGui.ExtendedControls.ExtendedHtmlLabelAlternative extendedHtmlLabelAlternative1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

    #endregion

    #region constructor

    public WebArticleOverviewSqlContentControl()
    {
      InitializeComponent();

      if (DesignModeHelper.IsDesignMode)
      {
        return;
      }
    }

    #endregion

    #region public methods

    public void Initialize(WebArticleOverviewForm owner)
    {
      _owner = owner;
    }

    #endregion

    #region DevExpress virtuals

    public override void DoUpdateUI(UpdateUIInformation information)
    {
      // The base update runs only when this control's UuiController accepts the request.
      if (!information.CanDoUpdateUI(UuiController))
      {
        return;
      }
      base.DoUpdateUI(information);
    }

    #endregion

    #region interface methods

    public void GetValues(StringObjectDictionary valuesToWriteTo)
    {
      var overviewDef = _owner.FieldDef;

      string propertyBaseName = overviewDef.Name;

      // The field name is used as a prefix: a field named "Overview" writes "OverviewSqlFilter"
      // and "OverviewSqlSort".
      valuesToWriteTo[propertyBaseName + "SqlFilter"] = sqlFilterTextBox.Text;
      valuesToWriteTo[propertyBaseName + "SqlSort"] = sqlSortTextBox.Text;
    }

    public void SetValues(StringObjectDictionary valuesToReadFrom)
    {
      var overviewDef = _owner.FieldDef;
      string propertyBaseName = overviewDef.Name;

      // Reads the same prefixed keys that GetValues writes, with string.Empty passed as the
      // fallback for the conversion.
      sqlFilterTextBox.Text = ConvertHelper.ToString(valuesToReadFrom[propertyBaseName + "SqlFilter"],
                                                     string.Empty);
      sqlSortTextBox.Text = ConvertHelper.ToString(valuesToReadFrom[propertyBaseName + "SqlSort"],
                                                   string.Empty);
    }

    #endregion

    #region eventhandling

    private void linkLabelInsertExample_OpenLink(object sender, OpenLinkEventArgs e)
    {
      // Marks the link click as handled because the handler fills the boxes itself.
      e.Handled = true;

      var project = MainHost.Instance.Project;

      // Sorting by a fresh Guid shuffles the IDs, so the first two entries are a random pair of
      // active, non-dirty pages.
      var pageIDs = project.PageManager.GetAllPageIDs(PageActiveMode.Active, PageDirtyMode.NotDirty,
                                                      StoreInformation.All)
                           .OrderBy(_ => Guid.NewGuid()).ToList();

      int pageID1;
      int pageID2;
      // With fewer than two such pages, fixed IDs are used instead.
      if (pageIDs.Count >= 2)
      {
        pageID1 = pageIDs[0];
        pageID2 = pageIDs[1];
      }
      else
      {
        pageID1 = 6;
        pageID2 = 209;
      }

      DateTime currentDateTime = DateTime.Now;
      // This yields day 1 of the current month at 23:59:59, whatever today's day is.
      DateTime endOfMonth = new DateTime(currentDateTime.Year, currentDateTime.Month, 1, 23, 59, 59);

      // The project's DataQuerier formats the date literal. The page conditions sit in parentheses
      // so the date test applies to both IDs.
      sqlFilterTextBox.Text =
        $"[DateCreated] > {project.DataQuerier?.FormatDateAndTime(endOfMonth)} {Environment.NewLine}" +
        $"AND ([PageID] = {pageID1} OR [PageID] = {pageID2})";

      sqlSortTextBox.Text = "[Name] DESC";
    }

    #endregion

    #region containerstuff

    /// <summary>
    /// Disposes the designer container only on explicit disposal, then defers to the base class.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region autogenerated code

    /// <summary>
    /// Builds a five-row, two-column table. The note spans both columns in row 0, the filter memo
    /// spans rows 1 to 3 beside its label and the example link, and the sort box sits in row 4.
    /// </summary>
    private void InitializeComponent()
    {
      this.linkLabelInsertExample = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit();
      this.label2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      this.label3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      this.sqlFilterTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
      this.sqlSortTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
      this.extendedHtmlLabelAlternative1 = new NorvoFen.RuntimeGui.ExtendedControls.ExtendedHtmlLabelAlternative();
      this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
      ((System.ComponentModel.ISupportInitialize)(this.linkLabelInsertExample.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sqlFilterTextBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sqlSortTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sqlSortTextBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
      this.myNormalTablePanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // linkLabelInsertExample
      // 
      this.linkLabelInsertExample.AllowAutoWidth = true;
      this.linkLabelInsertExample.CausesValidation = false;
      this.myNormalTablePanel1.SetColumn(this.linkLabelInsertExample, 0);
      this.linkLabelInsertExample.Dock = System.Windows.Forms.DockStyle.Fill;
      this.linkLabelInsertExample.EditValue = "Beispiel";
      this.linkLabelInsertExample.HoverColor = System.Drawing.Color.Empty;
      this.linkLabelInsertExample.Location = new System.Drawing.Point(0, 335);
      this.linkLabelInsertExample.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
      this.linkLabelInsertExample.Name = "linkLabelInsertExample";
      this.linkLabelInsertExample.Properties.AllowFocused = false;
      this.linkLabelInsertExample.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.linkLabelInsertExample.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.linkLabelInsertExample.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(98)))), ((int)(((byte)(163)))));
      this.linkLabelInsertExample.Properties.Appearance.Options.UseBackColor = true;
      this.linkLabelInsertExample.Properties.Appearance.Options.UseFont = true;
      this.linkLabelInsertExample.Properties.Appearance.Options.UseForeColor = true;
      this.linkLabelInsertExample.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.linkLabelInsertExample.Properties.ReadOnly = true;
      this.myNormalTablePanel1.SetRow(this.linkLabelInsertExample, 3);
      this.linkLabelInsertExample.Size = new System.Drawing.Size(64, 22);
      this.linkLabelInsertExample.TabIndex = 11;
      this.linkLabelInsertExample.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.linkLabelInsertExample_OpenLink);
      // 
      // label2
      // 
      this.label2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.label2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.label2.Appearance.Options.UseFont = true;
      this.label2.Appearance.Options.UseForeColor = true;
      this.myNormalTablePanel1.SetColumn(this.label2, 0);
      this.label2.IsGrayed = false;
      this.label2.Location = new System.Drawing.Point(0, 34);
      this.label2.Margin = new System.Windows.Forms.Padding(0, 3, 7, 0);
      this.label2.Name = "label2";
      this.myNormalTablePanel1.SetRow(this.label2, 1);
      this.label2.Size = new System.Drawing.Size(31, 15);
      this.label2.TabIndex = 7;
      this.label2.Text = "Filter:";
      // 
      // label3
      // 
      this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.label3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.label3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.label3.Appearance.Options.UseFont = true;
      this.label3.Appearance.Options.UseForeColor = true;
      this.myNormalTablePanel1.SetColumn(this.label3, 0);
      this.label3.IsGrayed = false;
      this.label3.Location = new System.Drawing.Point(0, 369);
      this.label3.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
      this.label3.Name = "label3";
      this.myNormalTablePanel1.SetRow(this.label3, 4);
      this.label3.Size = new System.Drawing.Size(64, 17);
      this.label3.TabIndex = 9;
      this.label3.Text = "Sortierung:";
      // 
      // sqlFilterTextBox
      // 
      this.myNormalTablePanel1.SetColumn(this.sqlFilterTextBox, 1);
      this.sqlFilterTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.sqlFilterTextBox.Location = new System.Drawing.Point(71, 29);
      this.sqlFilterTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
      this.sqlFilterTextBox.Name = "sqlFilterTextBox";
      this.sqlFilterTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.sqlFilterTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.sqlFilterTextBox.Properties.Appearance.Options.UseFont = true;
      this.sqlFilterTextBox.Properties.Appearance.Options.UseForeColor = true;
      this.sqlFilterTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.sqlFilterTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.sqlFilterTextBox.Properties.HideSelection = false;
      this.sqlFilterTextBox.Properties.NullValuePrompt = null;
      this.sqlFilterTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.ShowAlways;
      this.myNormalTablePanel1.SetRow(this.sqlFilterTextBox, 1);
      this.myNormalTablePanel1.SetRowSpan(this.sqlFilterTextBox, 3);
      this.sqlFilterTextBox.Size = new System.Drawing.Size(524, 328);
      this.sqlFilterTextBox.TabIndex = 8;
      // 
      // sqlSortTextBox
      // 
      this.sqlSortTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.myNormalTablePanel1.SetColumn(this.sqlSortTextBox, 1);
      this.sqlSortTextBox.Location = new System.Drawing.Point(71, 363);
      this.sqlSortTextBox.Margin = new System.Windows.Forms.Padding(0);
      this.sqlSortTextBox.Name = "sqlSortTextBox";
      this.sqlSortTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.sqlSortTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.sqlSortTextBox.Properties.Appearance.Options.UseFont = true;
      this.sqlSortTextBox.Properties.Appearance.Options.UseForeColor = true;
      this.sqlSortTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.sqlSortTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.sqlSortTextBox.Properties.AutoHeight = false;
      this.sqlSortTextBox.Properties.NullValuePrompt = null;
      this.sqlSortTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.ShowAlways;
      this.myNormalTablePanel1.SetRow(this.sqlSortTextBox, 4);
      this.sqlSortTextBox.Size = new System.Drawing.Size(524, 30);
      this.sqlSortTextBox.TabIndex = 10;
      // 
      // extendedHtmlLabelAlternative1
      // 
      this.extendedHtmlLabelAlternative1.AllowHtmlString = true;
      this.extendedHtmlLabelAlternative1.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.extendedHtmlLabelAlternative1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.extendedHtmlLabelAlternative1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.extendedHtmlLabelAlternative1.Appearance.Options.UseBackColor = true;
      this.extendedHtmlLabelAlternative1.Appearance.Options.UseFont = true;
      this.extendedHtmlLabelAlternative1.Appearance.Options.UseForeColor = true;
      this.extendedHtmlLabelAlternative1.Appearance.Options.UseTextOptions = true;
      this.extendedHtmlLabelAlternative1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.extendedHtmlLabelAlternative1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.extendedHtmlLabelAlternative1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.extendedHtmlLabelAlternative1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.myNormalTablePanel1.SetColumn(this.extendedHtmlLabelAlternative1, 0);
      this.myNormalTablePanel1.SetColumnSpan(this.extendedHtmlLabelAlternative1, 2);
      this.extendedHtmlLabelAlternative1.ControlValue = "<size=-1>Diese Felder gelten nur, wenn keine Seiten auf der \"Filter\"-Registerkarte" +
    " definiert sind</size>";
      this.extendedHtmlLabelAlternative1.Dock = System.Windows.Forms.DockStyle.Top;
      this.extendedHtmlLabelAlternative1.IsGrayed = false;
      this.extendedHtmlLabelAlternative1.Location = new System.Drawing.Point(0, 0);
      this.extendedHtmlLabelAlternative1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
      this.extendedHtmlLabelAlternative1.Name = "extendedHtmlLabelAlternative1";
      this.myNormalTablePanel1.SetRow(this.extendedHtmlLabelAlternative1, 0);
      this.extendedHtmlLabelAlternative1.Size = new System.Drawing.Size(595, 15);
      this.extendedHtmlLabelAlternative1.TabIndex = 12;
      this.extendedHtmlLabelAlternative1.Text = "<size=-1>Diese Felder gelten nur, wenn keine Seiten auf der \"Filter\"-Registerkarte" +
    " definiert sind</size>";
      // 
      // myNormalTablePanel1
      // 
      this.myNormalTablePanel1.AutoSize = false;
      this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myNormalTablePanel1.Controls.Add(this.extendedHtmlLabelAlternative1);
      this.myNormalTablePanel1.Controls.Add(this.label2);
      this.myNormalTablePanel1.Controls.Add(this.linkLabelInsertExample);
      this.myNormalTablePanel1.Controls.Add(this.sqlFilterTextBox);
      this.myNormalTablePanel1.Controls.Add(this.label3);
      this.myNormalTablePanel1.Controls.Add(this.sqlSortTextBox);
      this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
      this.myNormalTablePanel1.Name = "myNormalTablePanel1";
      this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
      this.myNormalTablePanel1.Size = new System.Drawing.Size(595, 393);
      this.myNormalTablePanel1.TabIndex = 0;
      // 
      // WebArticleOverviewSqlContentControl
      // 
      this.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.Appearance.Options.UseForeColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.myNormalTablePanel1);
      this.Name = "WebArticleOverviewSqlContentControl";
      this.Size = new System.Drawing.Size(595, 393);
      ((System.ComponentModel.ISupportInitialize)(this.linkLabelInsertExample.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sqlFilterTextBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sqlSortTextBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sqlSortTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
      this.myNormalTablePanel1.ResumeLayout(false);
      this.myNormalTablePanel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
