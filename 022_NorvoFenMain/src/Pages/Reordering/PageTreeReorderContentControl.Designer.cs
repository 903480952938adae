namespace NorvoFen.Main.Pages.Reordering
{
    using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;

    partial class PageTreeReorderContentControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private PageReorderTreeControl pageTreeView;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private MyPopupMenu popupMenu1;
        private MyBarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl pageTreeBorderPanel;
        private RuntimeGui.ExtendedControls.ExtendedHtmlLabelAlternative extendedHtmlLabel1;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pageTreeView = new PageReorderTreeControl();
            treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            pageTreeBorderPanel = new ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl();
            popupMenu1 = new MyPopupMenu(components);
            barManager1 = new MyBarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            extendedHtmlLabel1 = new RuntimeGui.ExtendedControls.ExtendedHtmlLabelAlternative();
            myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();

            ((System.ComponentModel.ISupportInitialize)pageTreeBorderPanel).BeginInit();
            pageTreeBorderPanel.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)popupMenu1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();

            // pageTreeView
            pageTreeView.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            pageTreeView.Appearance.Options.UseFont = true;
            pageTreeView.AutoScrollPositionX = 0;
            pageTreeView.AutoScrollPositionY = 0;
            pageTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            pageTreeView.ExternalDoubleClickHandler = null;
            pageTreeView.Location = new System.Drawing.Point(0, 0);
            pageTreeView.Name = "pageTreeView";
            pageTreeView.Size = new System.Drawing.Size(293, 219);
            pageTreeView.TabIndex = 0;
            pageTreeView.AfterSelect += pageTreeView_AfterSelect;

            // treeListColumn1
            treeListColumn1.Caption = "treeListColumn1";
            treeListColumn1.FieldName = "treeListColumn1";
            treeListColumn1.MinWidth = 49;
            treeListColumn1.Name = "treeListColumn1";
            treeListColumn1.Visible = true;
            treeListColumn1.VisibleIndex = 0;
            treeListColumn1.Width = 108;

            // pageTreeBorderPanel
            pageTreeBorderPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            myNormalTablePanel1.SetColumn(pageTreeBorderPanel, 0);
            pageTreeBorderPanel.Controls.Add(pageTreeView);
            pageTreeBorderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            pageTreeBorderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            pageTreeBorderPanel.Location = new System.Drawing.Point(0, 59);
            pageTreeBorderPanel.Name = "pageTreeBorderPanel";
            myNormalTablePanel1.SetRow(pageTreeBorderPanel, 1);
            pageTreeBorderPanel.Size = new System.Drawing.Size(293, 219);
            pageTreeBorderPanel.TabIndex = 1;

            // popupMenu1
            popupMenu1.Manager = barManager1;
            popupMenu1.Name = "popupMenu1";

            // barManager1
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.MaxItemId = 2;

            // barDockControlTop
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new System.Drawing.Size(293, 0);

            // barDockControlBottom
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 278);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new System.Drawing.Size(293, 0);

            // barDockControlLeft
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 278);

            // barDockControlRight
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(293, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 278);

            // extendedHtmlLabel1
            extendedHtmlLabel1.AllowHtmlString = true;
            extendedHtmlLabel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            extendedHtmlLabel1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            extendedHtmlLabel1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            extendedHtmlLabel1.Appearance.Options.UseBackColor = true;
            extendedHtmlLabel1.Appearance.Options.UseFont = true;
            extendedHtmlLabel1.Appearance.Options.UseForeColor = true;
            extendedHtmlLabel1.Appearance.Options.UseTextOptions = true;
            extendedHtmlLabel1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            extendedHtmlLabel1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            extendedHtmlLabel1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            extendedHtmlLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            myNormalTablePanel1.SetColumn(extendedHtmlLabel1, 0);
            extendedHtmlLabel1.ControlValue = "<size=-1>Ändern Sie die Reihenfolge und Hierarchie der Seiten, indem Sie mit der Maus die Seiten ziehen und ablegen. <a href=\"{online-command-InfoPageReorderDialog}\">Weitere Infos</a></size>";
            extendedHtmlLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            extendedHtmlLabel1.IsGrayed = false;
            extendedHtmlLabel1.Location = new System.Drawing.Point(0, 0);
            extendedHtmlLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            extendedHtmlLabel1.Name = "extendedHtmlLabel1";
            myNormalTablePanel1.SetRow(extendedHtmlLabel1, 0);
            extendedHtmlLabel1.Size = new System.Drawing.Size(293, 45);
            extendedHtmlLabel1.TabIndex = 0;
            extendedHtmlLabel1.Text = "<size=-1>Ändern Sie die Reihenfolge und Hierarchie der Seiten, indem Sie mit der Maus die Seiten ziehen und ablegen. <a href=\"{online-command-InfoPageReorderDialog}\">Weitere Infos</a></size>";
            extendedHtmlLabel1.HyperlinkClick += extendedHtmlLabel1_HyperlinkClick;

            // myNormalTablePanel1
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel1.Controls.Add(pageTreeBorderPanel);
            myNormalTablePanel1.Controls.Add(extendedHtmlLabel1);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel1.Size = new System.Drawing.Size(293, 278);
            myNormalTablePanel1.TabIndex = 0;

            // UserControl
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "PageTreeReorderContentControl";
            Size = new System.Drawing.Size(293, 278);
            Load += PageTreeReorderContentControl_Load;

            ((System.ComponentModel.ISupportInitialize)pageTreeBorderPanel).EndInit();
            pageTreeBorderPanel.ResumeLayout(false);

            ((System.ComponentModel.ISupportInitialize)popupMenu1).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
